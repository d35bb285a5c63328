/*
 * Groups models under one category; Models holds ModelForGpsTrackedItem entries, which in turn
 * hold GpsTrackedItem lists.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Tracking.Contracts
{
	public class CategoryForGpsTrackedItem
	{
		public Guid CategoryId { get; set; }
		public string CategoryDescription { get; set; }

		public List<ModelForGpsTrackedItem> Models { get; set; }
	}
}
