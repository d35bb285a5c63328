/*
 * Wraps a status code, a response message and the validated DriverImportDto rows of a driver CSV.
 */
using System.Collections.Generic;

namespace GARMEVIO.Entities.Contracts
{
    public class DriverCsvValidationResult
    {
        public int StatusCode { get; set; }

        public string Response { get; set; }

        public List<DriverImportDto> Data { get; set; }
    }
}
