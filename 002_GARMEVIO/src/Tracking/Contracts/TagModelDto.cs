/*
 * Holds a tag model that BleTagDto.TagModelId refers to, with GPS, scannable and
 * unique-id-matches-MAC flags.
 */
using System;

namespace GARMEVIO.Tracking.Contracts
{
	public class TagModelDto
	{
		//	Database fields

		public Guid TagModelId { get; set; }
		public string Manufacturer { get; set; }
		public string Model { get; set; }
		public bool IsGPS { get; set; }
		public bool IsScannable { get; set; }
		public bool UniqueIdMatchesMacAddress { get; set; }


	}
}
