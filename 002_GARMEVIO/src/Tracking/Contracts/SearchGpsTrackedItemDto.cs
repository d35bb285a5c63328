/*
 * Carries a text query together with lists of category ids and model ids for a GPS-tracked item
 * search.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Tracking.Contracts
{
	public class SearchGpsTrackedItemDto
	{
		public string Query { get; set; }
		public List<Guid> Categories { get; set; }
		public List<Guid> ModelIds { get; set; }
	}
}
