/*
 * A fuel transaction as shown for one piece of equipment: cost, optional date, card, unit of
 * measure, department, location and driver name.
 */
using System;

namespace GARMEVIO.Fleet.Contracts
{
    public class FuelTransactionEquipmentDto
    {
        public Guid? FuelTransactionId { get; set; }

        public decimal FuelCost { get; set; }

        public DateTime? TransactionDate { get; set; }

        public string CardNumber { get; set; }

        public string UnitofMeasure { get; set; }

        public string Department { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string DriverName { get; set; }
    }
}
