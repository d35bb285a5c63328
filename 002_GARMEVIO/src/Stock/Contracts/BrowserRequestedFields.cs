namespace GARMEVIO.Stock.Contracts
{
	/// <summary>
	/// This class provides all "requested field" flags for inventory browser queries.
	/// Use these flags to identify which properties you wish to come back filled in from a browser query.
	/// This does not indicate whether the flag is provided by default; it is dependent upon the underlying query,
	/// which may not be able to provide values for some requested fields until other fields are requested.
	/// However, at this point in time, all qualified property names are provided by default.
	/// </summary>
	public class BrowserRequestedFields
	{
		//	LastCountDate, LastScannedOn:  No dependencies
		//	LastScannedLocation, LastScannedArea:  LastScannedLocation required to obtain LastScannedArea
		//	BleTagId, BleTagType, HasBleTag, IsBleTagActive:  BleTagId required to obtain all other Tag information
		public bool LastCountDate { get; set; }
		/// <summary>
		/// LastScannedArea cannot be filled unless LastScannedLocation is requested too.
		/// </summary>
		public bool LastScannedOn { get; set; }
		public bool LastScannedLocation { get; set; }
		public bool LastScannedArea { get; set; }
		/// <summary>
		/// Needed before BleTagType, HasBleTag or IsBleTagActive can be filled.
		/// </summary>
		public bool BleTagId { get; set; }
		public bool BleTagType { get; set; }
		public bool HasBleTag { get; set; }
		public bool IsBleTagActive { get; set; }

		public bool ResponsibleParty { get; set; }
		public bool ResponsiblePartyId { get; set; }

		public bool BinId { get; set; }

		public bool LastTransferDate { get; set; }
		public bool LastTransferNumber { get; set; }
		public bool LastTransferDeliveredBy { get; set; }

		public bool ReturnDate { get; set; }
		public bool NeedsVerificationScore { get; set; }
		public bool Notes { get; set; }
		public bool Vin { get; set; }
		public bool LicensePlateNumber { get; set; }
		public bool LicensePlateState { get; set; }

		/// <summary>
		/// Each flag asks the browser query to fill the matching column of the result.
		/// </summary>
		public bool PickedQuantity { get; set; }
	}
}
