/*
 * Pick ticket states numbered 0 to 2, from ready to pick through complete.
 */
namespace GARMEVIO.Mobile.Core.DataModels;

public enum PickTicketStatus
{
	ReadyToPick = 0,
	InProgress = 1,
	Complete = 2
}
