/*
 * Contexts an employee listing serves, including ticket, signature, express, receiving and
 * clock-in selection; TicketSelection is the default.
 */
namespace GARMEVIO.Mobile.Core.ViewModels
{
	public enum EmployeeListingType
	{
		TicketSelection,
		TransferSignatureSelection,
		PickTicketsSignatureSelection,
		Express,
		ReceivingTicket,
		ClockInSelection,
		CheckInSignatureSelection,
		TransferTicketSignatureSelection
	}
}
