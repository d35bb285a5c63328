/*
 * Groups GpsTrackedItem entries under one master id and description, one level inside the category
 * grouping.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Tracking.Contracts
{
	public class ModelForGpsTrackedItem
	{
		public Guid MasterId { get; set; }
		public string MasterDescription { get; set; }

		public List<GpsTrackedItem> Items { get; set; }
	}
}
