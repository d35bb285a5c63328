/*
 * Holds invoice options for one location in an organization: business unit, instructions, terms,
 * optional sales tax, dunning message, remittance address and audit fields.
 */
using System;

namespace GARMEVIO.Invoicing.Contracts
{
    public class InvoiceOptionsDto
    {
        public string OrganizationId { get; set; }

        public Guid InvoiceOptionId { get; set; }

        public Guid LocationId { get; set; }

        public string BusinessUnit { get; set; }

        public string SpecialInstructions { get; set; }

        public string Terms { get; set; }

        /// <summary>
        /// Nullable decimal, so an unset tax reads null rather than 0.
        /// </summary>
        public decimal? SalesTax { get; set; }

        public string DunningMessage { get; set; }

        /// <summary>
        /// Nullable, so unknown differs from false; the address fields below are separate, and this
        /// type does not copy location data into them.
        /// </summary>
        public bool? RemittanceSameAsLocation { get; set; }

        public string AddressName { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Zip { get; set; }

        public string Country { get; set; }

        public DateTime CreatedOn { get; set; }

        public Guid CreatedById { get; set; }

        public string CreatedBy { get; set; }

        public DateTime ModifiedOn { get; set; }

        public string ModifiedBy { get; set; }

        public Guid ModifiedById { get; set; }
    }
}
