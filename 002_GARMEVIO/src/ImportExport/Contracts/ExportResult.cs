/*
 * Holds export output both as header and rows and as assembled CSV text.
 */
using System.Collections.Generic;

namespace GARMEVIO.ImportExport.Contracts
{
    public class ExportResult
    {
        public string[] Header { get; set; }

        public List<object[]> Rows { get; set; }

        public string Csv { get; set; }
    }
}
