/*
 * Holds a tag id, MAC, manufacturer, serial number, description and an embedded flag under
 * lower-case property names.
 */
using System;

namespace GARMEVIO.Tracking.Contracts
{
	public class ToolInfoBleTag
	{
		public Guid tagId { get; set; }
		public string mac { get; set; }
		public string manufacturer { get; set; }
		public string serialNumber { get; set; }
		public string description { get; set; }
		public bool embedded { get; set; }
	}
}
