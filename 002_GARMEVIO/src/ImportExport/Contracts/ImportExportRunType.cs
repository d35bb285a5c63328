/*
 * Lists the four kinds of import/export run, one for each of Export, ExportAll, Update and Create.
 */
namespace GARMEVIO.ImportExport.Contracts
{
    public enum ImportExportRunType
    {
        Export = 0,
        ExportAll = 1,
        Update = 2,
        Create = 3,
    }
}
