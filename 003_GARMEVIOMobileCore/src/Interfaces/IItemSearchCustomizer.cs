namespace GARMEVIO.Mobile.Core.Interfaces
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using Controls.Segment;
	using DataModels;
	using Scanner;
	using ViewModels;
	using ViewModels.ItemDetail;

	/// <summary>
	/// Hook for changing search, listing and detail behaviour without editing the shared pages.
	/// Each Filter method receives the default list or value and returns the one to use. Each
	/// Process method handles actions the default handlers did not match.
	/// </summary>
	public interface IItemSearchCustomizer
	{
		/// <summary>
		/// Callback handler for LinkTag request.
		/// </summary>
		Func<Guid, Task> LinkTag { get; }

		/// <summary>
		/// Modify the category listing to show only the desired items.
		/// </summary>
		ToolTypeFilter FilterCategoryListingTypes(ESegmentControl typePicker, ToolTypeFilter currentFilter);

		/// <summary>
		/// Customize the Location listing page to show only allowed entity types.
		/// </summary>
		EntityFilterType FilterLocationListingTypes(ESegmentControl typePicker, EntityFilterType currentFilter);

		/// <summary>
		/// Adjust the item listing page actions to fit the page.
		/// </summary>
		List<string> FilterItemListingPageActions(List<string> actions);

		/// <summary>
		/// Modify an item listing action that has MatchExecute() = false.
		/// Use this to add new actions, or modify specific ones to fit your use.
		/// </summary>
		Task<bool> ProcessItemListingPageAction(string action, Guid itemId);

		/// <summary>
		/// Adjust the item detail page actions to fit the page.
		/// </summary>
		List<ItemDetailPageAction> FilterItemDetailPageActions(List<ItemDetailPageAction> actions);

		/// <summary>
		/// Modify an action that has MatchExecute() = false.
		/// Use this to add new actions, or modify specific ones to fit your use.
		/// </summary>
		Task<bool> ProcessItemDetailPageAction(ItemDetailPageAction action, ItemDetailViewModel detail);

		/// <summary>
		/// Adjust the item search page actions to fit the page.
		/// </summary>
		List<string> FilterItemSearchPageActions(List<string> actions);

		/// <summary>
		/// Modify an account search action that has MatchExecute() = false.
		/// Use this to add new actions, or modify specific ones to fit your use.
		/// </summary>
		Task<bool> ProcessItemSearchPageAction(string action, Guid itemId);

		/// <summary>
		/// All searches funnel through here.
		/// </summary>
		IEnumerable<ItemSummaryModel> FilterResults(IEnumerable<ItemSummaryModel> items);

		/// <summary>
		/// All searches funnel through here.
		/// </summary>
		IEnumerable<SuggestionModel> FilterResults(IEnumerable<SuggestionModel> results);

		/// <summary>
		/// Do any persistent barcode or RFID scanned items require checks or cross-referencing?
		/// </summary>
		List<ScannedItemModel> FilterScannedItems(List<ScannedItemModel> scannedItems);
	}
}
