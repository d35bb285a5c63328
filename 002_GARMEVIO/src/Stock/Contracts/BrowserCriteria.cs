/*
 * Collects the filter and option values for an inventory browser query in one settable property
 * bag with no logic of its own. Most single-value filters are nullable, so null marks a filter
 * left unused. The bool options default to false, and the char, Guid and enum properties take
 * their type defaults when not set. Several filters come both as a single id and as a list of ids,
 * and the list and set properties start out null.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Entities.Contracts;
using EntityType = GARMEVIO.Entities.Contracts.EntityType;

namespace GARMEVIO.Stock.Contracts
{
	public class BrowserCriteria
	{
		public Guid? AssignedToId { get; set; }

		public Guid? OwnerId { get; set; }
		public List<Guid> AssignedToIds { get; set; }


		public Guid? NotAssignedToId { get; set; }

		public Guid? CategoryId { get; set; }
		public List<Guid> CategoryIds { get; set; }

		public Guid? DepartmentId { get; set; }

		public bool IncludeKitContents { get; set; }

		public Guid? ItemClassId { get; set; }

		public string ItemNumberOrBarcode { get; set; }

		public Guid? MasterId { get; set; }
		public List<Guid> MasterIds { get; set; }
		public Guid? DescriptionId { get; set; }

		public bool SuppressUnstocked { get; set; }

		public List<Guid> ItemIds { get; set; }

		public Guid? KitId { get; set; }

		/// <summary>
		/// CurrentStockpoint is not nullable, so it cannot show on its own whether it was set; this
		/// flag sits beside it.
		/// </summary>
		public bool FilterBasedOnCurrentStockpoint { get; set; }

		public Guid CurrentStockpoint { get; set; }
		public Asset Asset { get; set; }
		public List<string> AssetHashes { get; set; }
		/// <summary>
		/// Unlike the AssetHashes list beside it, this HashSet holds each asset id once and gives
		/// constant-time membership checks.
		/// </summary>
		public HashSet<string> AssetIds { get; set; }
		public bool IncludeLostFound { get; set; }
		public bool IncludeDeleted { get; set; }

		public ItemType ItemTypeId { get; set; }

		public Guid? CertificationId { get; set; }
		public Guid? SupervisorId { get; set; }
		public Guid? StatusId { get; set; }
		public Guid? ManufacturerId { get; set; }
		public string SerialNumber { get; set; }
		public string DescriptionContains { get; set; }
		public string KitNumber { get; set; }

		public bool PastReturnDateOnly { get; set; }

		public Guid? ResponsiblePartyId { get; set; }
		public EntityType? AssignedToEntityType { get; set; }
		public bool IsBleTaggedOnly { get; set; }

		public string FuzzySearchText { get; set; }

		public string LicensePlateState { get; set; }

		public string LicensePlateNumber { get; set; }

		public string Vin { get; set; }

		public AssetType AssetTypes { get; set; }

		public int? MaxRows { get; set; }

		public BrowserRequestedFields RequestedFields { get; set; }

		public char SubTypeKey { get; set; }
	}
}
