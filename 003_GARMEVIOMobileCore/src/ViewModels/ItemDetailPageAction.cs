/*
 * Item detail page actions, listed and handled through IItemSearchCustomizer; numbers follow
 * declaration order, so AddToMove is 0 and None is 10.
 */
namespace GARMEVIO.Mobile.Core.ViewModels
{
	public enum ItemDetailPageAction
	{
		AddToMove,
		AddToTransfer,
		AddToExpressCheckIn,
		AddToExpressCheckOut,
		RequestTheItem,
		ChangeStatus,
		UpdateMeter,
		ViewDetails,
		EditItem,
		Cancel,
		None,
		ViewModel,
		EditKit,
		EditResponsibleParty,
		ViewAttachments,
		AddToPickTicket,
		LinkTag
	}
}
