/*
 * Declares the dashboard enums for cost basis, favorites modules and favorites navigation keys.
 */
namespace GARMEVIO.Dashboards.Contracts
{
	public enum CostType
	{
		ReplacementCost,
		AverageCost,
	}

	/// <summary>
	/// Numbering starts at 1, so the default value 0 matches no module.
	/// </summary>
	public enum FavoritesModule
	{
		System = 1,
		ToolsAndEquipment = 2,
		MaterialsAndConsumables = 3,
		PickTicketsAndTransfers = 4,
		ServiceAndCalibration = 5,
		PurchasingAndReceiving = 6,
		BillingAndJobCosting = 7,
		ReportsAndGraphs = 8,
		ListMaintenance = 9,
		
	}

	/// <summary>
	/// The first block numbers 0 to 6, and the later blocks jump to 100, 200, 300 and 400 and then
	/// count up by one. For example, BrowseCatalog is 104 and CreatePurchaseOrders is 402.
	/// </summary>
	public enum FavoritesNavKey
	{
		BrowseTools,
		BrowseToolModels,
		BrowseKits,
		CreateTool,
		CreateToolModelRecord,
		CreateKit,
		CreateModelRecord,		

		BrowseMaterials = 100,
		BrowseMaterialModels,
		CreateMaterialItem,
		CreateMaterialModelRecord,
		BrowseCatalog,

		BrowsePickTickets = 200,
		BrowseTransfers,
		CreatePickTicket,
		CreateTransfer,

		BrowseServiceRequests = 300,
		BrowseWorkOrders,
		CreateServiceRequest,
		CreateWorkOrder,

		BrowsePurchaseOrders = 400,
		BrowseReceipts,
		CreatePurchaseOrders
	}
}
