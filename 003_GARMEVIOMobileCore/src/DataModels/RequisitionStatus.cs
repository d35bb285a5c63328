/*
 * Requisition states 0 to 4; Draft is zero and so the default, and Unknown comes last.
 */
namespace GARMEVIO.Mobile.Core.DataModels;

public enum RequisitionStatus
{
	Draft = 0,
	Submitted = 1,
	InProgress = 2,
	Completed = 3,
	Unknown = 4
}
