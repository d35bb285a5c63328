/*
 * Exposes a ReturnToHomePage event for pages.
 */
namespace GARMEVIO.Mobile.Core.Pages;

using System;

public interface IBasePage
{
	event EventHandler<EventArgs> ReturnToHomePage;
}
