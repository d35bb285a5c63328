/*
 * Wraps a status code, a response message and the FuelTransactionImportCsv rows of a fuel
 * transaction CSV.
 */
using System.Collections.Generic;

namespace GARMEVIO.Fleet.Contracts
{
    public class FuelTransactionCsvValidationResult
    {
        public int StatusCode { get; set; }

        public string Response { get; set; }

        public List<FuelTransactionImportCsv> Data { get; set; }
    }
}
