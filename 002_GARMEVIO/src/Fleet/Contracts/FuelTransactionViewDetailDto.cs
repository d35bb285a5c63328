/*
 * Presents one fuel transaction with typed values: date, card and item, quantity and costs,
 * merchant location, driver and coordinates.
 */
using System;

namespace GARMEVIO.Fleet.Contracts
{
    public class FuelTransactionViewDetailDto
    {
        public DateTime TransactionDate { get; set; }

        public string CardNumber { get; set; }

        public string ItemNumber { get; set; }

        public Guid? FuelTransactionId { get; set; }

        /// <summary>
        /// Decimals here where the import row keeps the same figures as strings, so a conversion
        /// sits between the two.
        /// </summary>
        public decimal Quantity { get; set; }

        public decimal EachCost { get; set; }

        public decimal TotalFuelCost { get; set; }

        public string Brand { get; set; }

        public string State { get; set; }

        public string City { get; set; }

        public string Zip { get; set; }

        public string DriverFirstName { get; set; }

        public string DriverLastName { get; set; }

        public string EmployeeNumber { get; set; }

        /// <summary>
        /// Non-nullable, so a missing position reads 0.
        /// </summary>
        public decimal Latitude { get; set; }

        public decimal Longitude { get; set; }

        public string Product { get; set; }

        public string Address { get; set; }
    }
}
