/*
 * Holds a gateway model's id together with its manufacturer and model text.
 */
using System;

namespace GARMEVIO.Tracking.Contracts
{
	public class GatewayModelDto
	{
		//	Database fields

		public Guid GatewayModelId { get; set; }
		public string Manufacturer { get; set; }
		public string Model { get; set; }


	}
}
