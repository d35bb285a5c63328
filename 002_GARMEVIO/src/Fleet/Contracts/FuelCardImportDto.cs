/*
 * One fuel card row from an import, with its fields as text, an optional item id, an import status
 * and validation messages.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Fleet.Contracts
{
    public class FuelCardImportDto
    {
        public string CardNumber { get; set; }

        public string CardNumber2 { get; set; }

        public string ItemNumber { get; set; }

        public Guid? ItemId { get; set; }

        public string Status { get; set; }

        public string VIN { get; set; }

        public string ImportStatus { get; set; }

        public List<string> ValidationMessages { get; set; }
    }
}
