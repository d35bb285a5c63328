/*
 * Records one import or export run: who ran it and when, the run type and object type, original,
 * success and error row counts, paths to the matching files, and a result message.
 */
using System;

namespace GARMEVIO.ImportExport.Contracts
{
    public class ImportExportRun
    {
        public Guid ImportExportRunRecordId { get; set; }

        public string OrgId { get; set; }

        public Guid UserId { get; set; }

        public DateTimeOffset RunDate { get; set; }

        public ImportExportRunType RunType { get; set; }

        public ImportExportObject ObjectType { get; set; }

        public int OriginalRowsCount { get; set; }

        public int SuccessRowsCount { get; set; }

        public int ErrorRowsCount { get; set; }

        public string OriginalFilePath { get; set; }

        public string SuccessFilePath { get; set; }

        public string ErrorFilePath { get; set; }

        public string ResultMessage { get; set; }
    }
}
