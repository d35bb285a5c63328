/*
 * Holds one fuel transaction row from a CSV import, together with the ids, audit fields and status
 * that import processing can fill in. Quantities, costs, odometer readings and both transaction
 * times stay as raw strings, so parsing and its failures happen outside this type. The fuel card,
 * entity, item and transaction ids are nullable Guids, so a row can carry none of them.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Fleet.Contracts
{
    public class FuelTransactionImportCsv
    {
        public string CardNumber { get; set; }

        public string CardNumber2 { get; set; }

        public string ItemNumber { get; set; }

        public Guid? FuelTransactionId { get; set; }

        public string TransactionCreated { get; set; }

        public string TransactionPosted { get; set; }

        public string OrgId { get; set; }

        public string PurchaseTransactionId { get; set; }

        public Guid? FuelCardId { get; set; }

        public string Product { get; set; }

        /// <summary>
        /// Text as read; nothing here checks that it is numeric, so "12.5" and an empty string both
        /// pass unchanged.
        /// </summary>
        public string Qty { get; set; }

        public string UOM { get; set; }

        public string CostEach { get; set; }

        public string TotalFuelCost { get; set; }

        public string ServiceCost { get; set; }

        public string OtherCost { get; set; }

        public string TotalNonFuelCost { get; set; }

        public string NetCost { get; set; }

        public string MerchantBrand { get; set; }

        public string MerchantName { get; set; }

        public string CurrentOdometer { get; set; }

        public string AdjOdometer { get; set; }

        public string PrevOdometer { get; set; }

        public Guid? EntityId { get; set; }

        public string Department { get; set; }

        public string VendorTransNumber { get; set; }

        public DateTime? CreatedOn { get; set; }

        public Guid? CreatedById { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public Guid? ModifiedById { get; set; }

        /// <summary>
        /// Nullable bool, so an unset row reads null rather than false.
        /// </summary>
        public bool? Deleted { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Zip { get; set; }

        /// <summary>
        /// Decimal here while EntityDto uses double for coordinates, so values moving between them
        /// need conversion.
        /// </summary>
        public decimal? Latitude { get; set; }

        public decimal? Longitude { get; set; }

        public string DriverFirstName { get; set; }

        public string DriverLastName { get; set; }

        public string DriverMiddleName { get; set; }

        public string EmployeeNumber { get; set; }

        public string ImportStatus { get; set; }

        public string Type { get; set; }

        public Guid? ItemId { get; set; }

        public string Status { get; set; }

        public List<string> ValidationMessages { get; set; }
    }
}
