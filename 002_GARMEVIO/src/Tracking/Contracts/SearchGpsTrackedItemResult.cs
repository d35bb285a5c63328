/*
 * Holds locations split into stockpoint and non-stockpoint lists, plus items grouped by category
 * and then by model.
 */
using System.Collections.Generic;

namespace GARMEVIO.Tracking.Contracts
{
	public class SearchGpsTrackedItemResult
	{
		public List<TrackedLocation> Stockpoints { get; set; }
		public List<TrackedLocation> NonStockpoints { get; set; }
		public List<CategoryForGpsTrackedItem> Categories { get; set; }
	}
}
