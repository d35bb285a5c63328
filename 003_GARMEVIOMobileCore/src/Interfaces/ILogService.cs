/*
 * Logs exceptions, error messages and page actions typed by LogActionType; Identify takes
 * organisation, user and device details.
 */
namespace GARMEVIO.Mobile.Core.Interfaces;

using System;
using Enums;

public interface ILogService
{
	void Identify(string orgId, string email, string name, string deviceId, string appVersion, string osVersion);
	void LogError(Exception ex);
	void LogError(string errorMessage);
	void LogAction(string page, LogActionType type, string message);
	void Flush();
}
