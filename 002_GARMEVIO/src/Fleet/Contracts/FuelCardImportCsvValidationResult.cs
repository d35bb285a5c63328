/*
 * Wraps a status code, a response message and the FuelCardImportDto rows from a fuel card CSV.
 */
using System.Collections.Generic;

namespace GARMEVIO.Fleet.Contracts
{
    public class FuelCardImportCsvValidationResult
    {
        public int StatusCode { get; set; }

        public string Response { get; set; }

        public List<FuelCardImportDto> Data { get; set; }
    }
}
