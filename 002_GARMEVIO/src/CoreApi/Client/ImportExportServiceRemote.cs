/*
 * Implements the import/export contract as a thin client: every method packs its arguments into a
 * request and hands it to the base class to send. Each body follows one fixed sequence.
 * GetContents supplies a payload, AppendContent adds each argument under a literal key, and
 * SendRequest or SendRequestAsync sends it under a literal operation name, typed to the method's
 * return type. The constructor sets ServiceName once for the instance. Every operation comes as a
 * synchronous method and an Async twin that build the same payload and differ only in the awaited
 * send.
 */
namespace GARMEVIO.CoreApi.Client
{
    public class ImportExportServiceRemote : GARMEVIO.CoreApi.Client.ApiClientBase, GARMEVIO.ImportExport.Contracts.IImportExportService
    {
        /// <summary>
        /// apiUrl and authToken go straight to the base constructor. ServiceName is assigned in the
        /// body, so it is set before any method on the new instance can build a request.
        /// </summary>
        public ImportExportServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // A hard-coded literal, not taken from the class or interface name, so renaming either
            // type leaves the requests unchanged.
            ServiceName = "ImportExportService";
        }

        public GARMEVIO.ImportExport.Contracts.ExportResult Export(GARMEVIO.Users.Client.Principal p, GARMEVIO.ImportExport.Contracts.ImportExportObject obj)
        {
            var postContents = GetContents();
            // The keys "p" and "obj" are string literals kept in step with the parameter names by
            // hand. Renaming a C# parameter does not rename its key, and the sync and Async
            // methods each carry their own copy.
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "obj", obj);
            // Export and ExportAll take the same arguments and return the same type, and differ
            // only in this operation name. A wrong literal here would quietly send the other
            // operation with no compile error.
            string fnName = "Export";
            // The type argument tells SendRequest what to read the reply as. It matches the
            // method's declared return type, so changing one means changing the other in both the
            // sync and Async methods.
            return SendRequest<GARMEVIO.ImportExport.Contracts.ExportResult>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<GARMEVIO.ImportExport.Contracts.ExportResult> ExportAsync(GARMEVIO.Users.Client.Principal p, GARMEVIO.ImportExport.Contracts.ImportExportObject obj)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "obj", obj);
            string fnName = "Export";
            // Same payload and operation name as Export. Only the send is awaited, so an edit to
            // one method must be repeated in the other.
            return await SendRequestAsync<GARMEVIO.ImportExport.Contracts.ExportResult>(fnName, postContents);
        }

        public GARMEVIO.ImportExport.Contracts.ExportResult ExportAll(GARMEVIO.Users.Client.Principal p, GARMEVIO.ImportExport.Contracts.ImportExportObject obj)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "obj", obj);
            // Same two keys as Export, so the payload alone cannot tell the two apart; this
            // literal is the only difference.
            string fnName = "ExportAll";
            return SendRequest<GARMEVIO.ImportExport.Contracts.ExportResult>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<GARMEVIO.ImportExport.Contracts.ExportResult> ExportAllAsync(GARMEVIO.Users.Client.Principal p, GARMEVIO.ImportExport.Contracts.ImportExportObject obj)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "obj", obj);
            string fnName = "ExportAll";
            return await SendRequestAsync<GARMEVIO.ImportExport.Contracts.ExportResult>(fnName, postContents);
        }

        /// <summary>
        /// Takes the same arguments as Export but reads the reply as a Guid instead of an
        /// ExportResult. The Guid is handed back to the caller and is not kept by this class.
        /// </summary>
        public System.Guid BeginExport(GARMEVIO.Users.Client.Principal p, GARMEVIO.ImportExport.Contracts.ImportExportObject obj)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "obj", obj);
            string fnName = "BeginExport";
            return SendRequest<System.Guid>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<System.Guid> BeginExportAsync(GARMEVIO.Users.Client.Principal p, GARMEVIO.ImportExport.Contracts.ImportExportObject obj)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "obj", obj);
            string fnName = "BeginExport";
            return await SendRequestAsync<System.Guid>(fnName, postContents);
        }

        /// <summary>
        /// Mirrors BeginExport with the operation name "BeginExportAll". The payload and Guid
        /// result are identical in shape.
        /// </summary>
        public System.Guid BeginExportAll(GARMEVIO.Users.Client.Principal p, GARMEVIO.ImportExport.Contracts.ImportExportObject obj)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "obj", obj);
            string fnName = "BeginExportAll";
            return SendRequest<System.Guid>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<System.Guid> BeginExportAllAsync(GARMEVIO.Users.Client.Principal p, GARMEVIO.ImportExport.Contracts.ImportExportObject obj)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "obj", obj);
            string fnName = "BeginExportAll";
            return await SendRequestAsync<System.Guid>(fnName, postContents);
        }

        public System.Collections.Generic.List<GARMEVIO.ImportExport.Contracts.ImportExportRun> GetImportExportHistory(GARMEVIO.Users.Client.Principal p)
        {
            var postContents = GetContents();
            // Only the principal is sent. There is no filter or paging argument, so the whole list
            // the reply carries is deserialized into one List in a single call.
            AppendContent(postContents, "p", p);
            string fnName = "GetImportExportHistory";
            return SendRequest<System.Collections.Generic.List<GARMEVIO.ImportExport.Contracts.ImportExportRun>>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.List<GARMEVIO.ImportExport.Contracts.ImportExportRun>> GetImportExportHistoryAsync(GARMEVIO.Users.Client.Principal p)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            string fnName = "GetImportExportHistory";
            return await SendRequestAsync<System.Collections.Generic.List<GARMEVIO.ImportExport.Contracts.ImportExportRun>>(fnName, postContents);
        }

        public System.Uri GetCsvFileLink(GARMEVIO.Users.Client.Principal p, string path)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            // path is passed through unchanged under the key "path". The reply is read as a Uri,
            // not as a string, so its form depends on how SendRequest converts to that type.
            AppendContent(postContents, "path", path);
            string fnName = "GetCsvFileLink";
            return SendRequest<System.Uri>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<System.Uri> GetCsvFileLinkAsync(GARMEVIO.Users.Client.Principal p, string path)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "path", path);
            string fnName = "GetCsvFileLink";
            return await SendRequestAsync<System.Uri>(fnName, postContents);
        }

        public System.Guid BeginUpdate(GARMEVIO.Users.Client.Principal p, GARMEVIO.ImportExport.Contracts.ImportExportObject obj, System.Collections.Generic.List<System.String> csvRows)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "obj", obj);
            // The whole csvRows list is sent as one value under a single key, so every row travels
            // in this one request and a long list makes a correspondingly large payload.
            AppendContent(postContents, "csvRows", csvRows);
            string fnName = "BeginUpdate";
            return SendRequest<System.Guid>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<System.Guid> BeginUpdateAsync(GARMEVIO.Users.Client.Principal p, GARMEVIO.ImportExport.Contracts.ImportExportObject obj, System.Collections.Generic.List<System.String> csvRows)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "obj", obj);
            AppendContent(postContents, "csvRows", csvRows);
            string fnName = "BeginUpdate";
            return await SendRequestAsync<System.Guid>(fnName, postContents);
        }

        /// <summary>
        /// Builds exactly the same three-key payload as BeginUpdate. Only the operation name
        /// "BeginCreate" separates the two on the wire.
        /// </summary>
        public System.Guid BeginCreate(GARMEVIO.Users.Client.Principal p, GARMEVIO.ImportExport.Contracts.ImportExportObject obj, System.Collections.Generic.List<System.String> csvRows)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "obj", obj);
            AppendContent(postContents, "csvRows", csvRows);
            string fnName = "BeginCreate";
            return SendRequest<System.Guid>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<System.Guid> BeginCreateAsync(GARMEVIO.Users.Client.Principal p, GARMEVIO.ImportExport.Contracts.ImportExportObject obj, System.Collections.Generic.List<System.String> csvRows)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "obj", obj);
            AppendContent(postContents, "csvRows", csvRows);
            string fnName = "BeginCreate";
            return await SendRequestAsync<System.Guid>(fnName, postContents);
        }

        public System.Collections.Generic.IEnumerable<System.String> GetCreateTemplate(GARMEVIO.Users.Client.Principal p, GARMEVIO.ImportExport.Contracts.ImportExportObject obj)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "obj", obj);
            string fnName = "GetCreateTemplate";
            // Read back as IEnumerable<string> rather than a List. Through the declared type,
            // callers can only enumerate the result.
            return SendRequest<System.Collections.Generic.IEnumerable<System.String>>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<System.String>> GetCreateTemplateAsync(GARMEVIO.Users.Client.Principal p, GARMEVIO.ImportExport.Contracts.ImportExportObject obj)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "obj", obj);
            string fnName = "GetCreateTemplate";
            // Async twin of GetCreateTemplate with the identical two-key payload and operation
            // name.
            return await SendRequestAsync<System.Collections.Generic.IEnumerable<System.String>>(fnName, postContents);
        }
    }
}
