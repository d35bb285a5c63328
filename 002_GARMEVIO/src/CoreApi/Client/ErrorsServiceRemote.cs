/*
 * Sends error records to a remote API as IErrorsService. Save and SaveAsync each fill the
 * dictionary from GetContents with the principal and eight error fields under fixed keys. They
 * then send it as the "Save" action with true through the base class, under the ServiceName
 * ErrorsService set in the constructor.
 */
using System.Collections.Generic;
using GARMEVIO.Metrics.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class ErrorsServiceRemote : ApiClientBase, IErrorsService
    {
        public ErrorsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "ErrorsService";
        }

        /// <summary>
        /// The id comes from the caller and is sent as given. The nullable priority and createdOn
        /// go to AppendContent without a check, so how a missing value is encoded is left to the
        /// base class.
        /// </summary>
        public void Save(Principal p, System.Guid id, string formName, string message, string stackTrace, string notes, int? priority, System.DateTime? createdOn, string appVersion)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "id", id);
            AppendContent(contents, "formName", formName);
            AppendContent(contents, "message", message);
            AppendContent(contents, "stackTrace", stackTrace);
            AppendContent(contents, "notes", notes);
            AppendContent(contents, "priority", priority);
            AppendContent(contents, "createdOn", createdOn);
            AppendContent(contents, "appVersion", appVersion);

            string action = "Save";
            SendRequest(action, contents, true);
        }
        /// <summary>
        /// Must add the same nine keys as Save, kept in step with it.
        /// </summary>
        public async System.Threading.Tasks.Task SaveAsync(Principal p, System.Guid id, string formName, string message, string stackTrace, string notes, int? priority, System.DateTime? createdOn, string appVersion)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "id", id);
            AppendContent(contents, "formName", formName);
            AppendContent(contents, "message", message);
            AppendContent(contents, "stackTrace", stackTrace);
            AppendContent(contents, "notes", notes);
            AppendContent(contents, "priority", priority);
            AppendContent(contents, "createdOn", createdOn);
            AppendContent(contents, "appVersion", appVersion);

            string action = "Save";
            await SendRequestAsync(action, contents, true);
        }
    }
}
