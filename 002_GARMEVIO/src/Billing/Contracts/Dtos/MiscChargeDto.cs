/*
 * Holds one miscellaneous charge with its cost center, amount, account strings and posting state
 * as plain settable properties.
 */
using System;
using System.Data.Common;

namespace GARMEVIO.Billing.Contracts.Dtos
{
	public class MiscChargeDto
	{
		public Guid MiscChargeId { get; set; }

		public int EntryType { get; set; }
		
		public string	OrgId { get; set; }
		

		public Guid CostCenterId { get; set; }

		public Guid? CostCodeId { get; set; }

		public decimal Charge { get; set; }

		public Guid? TransactionId { get; set; }

		public Guid? ItemId { get; set; }

		public string GlCharge { get; set; }

		public string GlCredit { get; set; }

		public string Description { get; set; }

		public int? TransactionType { get; set; }

		public Guid CreatedById { get; set; }

		public DateTime CreatedOn { get; set; }

		public Guid ModifiedById { get; set; }

		public DateTime ModifiedOn { get; set; }

		/// <summary>
		/// Posted and PostingHeaderId are separate fields, so nothing here keeps a header id set
		/// only on posted charges.
		/// </summary>
		public bool Posted { get; set; }

		public Guid? PostingHeaderId { get; set; }
		/// <summary>
		/// RateSheetEntryType and ItemGroupId are bytes, limited to 0 to 255, unlike the int
		/// EntryType above.
		/// </summary>
		public byte RateSheetEntryType { get; set; }
		public byte ItemGroupId { get; set; }
		public bool ApplyToMaxCharge { get; set; }
	}
}
