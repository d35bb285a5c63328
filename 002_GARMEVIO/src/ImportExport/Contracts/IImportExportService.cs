/*
 * Declares CSV import and export for the record kinds in ImportExportObject. Export and ExportAll
 * return an ExportResult directly, while the Begin methods return only a Guid. BeginUpdate and
 * BeginCreate take the CSV as a list of row strings. Past runs are listed by
 * GetImportExportHistory, and GetCsvFileLink turns a stored path string into a Uri.
 */
namespace GARMEVIO.ImportExport.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IImportExportService
    {
        ExportResult Export(GARMEVIO.Users.Client.Principal p, ImportExportObject obj);

        Task<ExportResult> ExportAsync(GARMEVIO.Users.Client.Principal p, ImportExportObject obj);

        ExportResult ExportAll(GARMEVIO.Users.Client.Principal p, ImportExportObject obj);

        Task<ExportResult> ExportAllAsync(GARMEVIO.Users.Client.Principal p, ImportExportObject obj);

        /// <summary>
        /// Returns a Guid rather than an ExportResult, unlike Export above.
        /// </summary>
        Guid BeginExport(GARMEVIO.Users.Client.Principal p, ImportExportObject obj);

        Task<Guid> BeginExportAsync(GARMEVIO.Users.Client.Principal p, ImportExportObject obj);

        Guid BeginExportAll(GARMEVIO.Users.Client.Principal p, ImportExportObject obj);

        Task<Guid> BeginExportAllAsync(GARMEVIO.Users.Client.Principal p, ImportExportObject obj);

        List<ImportExportRun> GetImportExportHistory(GARMEVIO.Users.Client.Principal p);

        Task<List<ImportExportRun>> GetImportExportHistoryAsync(GARMEVIO.Users.Client.Principal p);

        Uri GetCsvFileLink(GARMEVIO.Users.Client.Principal p, string path);

        Task<Uri> GetCsvFileLinkAsync(GARMEVIO.Users.Client.Principal p, string path);

        /// <summary>
        /// csvRows holds one string per CSV row, and the same shape is used by BeginCreate.
        /// </summary>
        Guid BeginUpdate(GARMEVIO.Users.Client.Principal p, ImportExportObject obj, List<string> csvRows);

        Task<Guid> BeginUpdateAsync(GARMEVIO.Users.Client.Principal p, ImportExportObject obj, List<string> csvRows);

        Guid BeginCreate(GARMEVIO.Users.Client.Principal p, ImportExportObject obj, List<string> csvRows);

        Task<Guid> BeginCreateAsync(GARMEVIO.Users.Client.Principal p, ImportExportObject obj, List<string> csvRows);

        /// <summary>
        /// Returns the template as an IEnumerable of strings for the chosen object kind.
        /// </summary>
        IEnumerable<string> GetCreateTemplate(GARMEVIO.Users.Client.Principal p, ImportExportObject obj);

        Task<IEnumerable<string>> GetCreateTemplateAsync(GARMEVIO.Users.Client.Principal p, ImportExportObject obj);
    }
}
