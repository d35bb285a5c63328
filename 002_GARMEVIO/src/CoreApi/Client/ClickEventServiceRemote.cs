/*
 * Sends one click event to the ClickEventService. Each argument of Save is packed into a content
 * object from GetContents, and the object is passed with the method name "Save" to the base-class
 * sender. The blocking and awaitable versions build the same twelve entries in the same order.
 * They differ only in whether SendRequest or SendRequestAsync carries them, and neither returns a
 * value.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Metrics.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
	public class ClickEventServiceRemote : ApiClientBase, IClickEventService
	{
        #region constructor
        public ClickEventServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // ServiceName is assigned only after the base constructor has taken the URL and token,
            // so it is not yet set while that constructor runs.
            ServiceName = "ClickEventService";
        }
        #endregion

        #region Save
        public void Save(Principal p, Guid clickEventId, Guid? anonUserId, Guid? sessionEventId, Guid? installId, string version, string module, string name, ClickEventType type, Source source, Dictionary<string, string> props, DateTime recordedOn)
        {
            var content = GetContents();
            // Each entry is keyed by nameof of its parameter, so the key is the identifier as
            // written: this one sends "p". Renaming a parameter changes the key in the content,
            // yet positional callers still compile unchanged.
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<Guid>(content, nameof(clickEventId), clickEventId);
            // The three ids are appended with type Guid?, so a missing anonymous user, session or
            // install is handed to AppendContent as null.
            this.AppendContent<Guid?>(content, nameof(anonUserId), anonUserId);
            this.AppendContent<Guid?>(content, nameof(sessionEventId), sessionEventId);
            this.AppendContent<Guid?>(content, nameof(installId), installId);
            this.AppendContent<string>(content, nameof(version), version);
            this.AppendContent<string>(content, nameof(module), module);
            this.AppendContent<string>(content, nameof(name), name);
            this.AppendContent<ClickEventType>(content, nameof(type), type);
            this.AppendContent<Source>(content, nameof(source), source);
            // props is appended as the caller's dictionary; nothing here checks it for null or
            // emptiness first.
            this.AppendContent<Dictionary<string, string>>(content, nameof(props), props);
            this.AppendContent<DateTime>(content, nameof(recordedOn), recordedOn);
            string methodName = "Save";
            // The untyped SendRequest is used because Save gives its caller nothing back.
            SendRequest(methodName, content);
        }
        public async Task SaveAsync(Principal p, Guid clickEventId, Guid? anonUserId, Guid? sessionEventId, Guid? installId, string version, string module, string name, ClickEventType type, Source source, Dictionary<string, string> props, DateTime recordedOn)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<Guid>(content, nameof(clickEventId), clickEventId);
            this.AppendContent<Guid?>(content, nameof(anonUserId), anonUserId);
            this.AppendContent<Guid?>(content, nameof(sessionEventId), sessionEventId);
            this.AppendContent<Guid?>(content, nameof(installId), installId);
            this.AppendContent<string>(content, nameof(version), version);
            this.AppendContent<string>(content, nameof(module), module);
            this.AppendContent<string>(content, nameof(name), name);
            this.AppendContent<ClickEventType>(content, nameof(type), type);
            this.AppendContent<Source>(content, nameof(source), source);
            this.AppendContent<Dictionary<string, string>>(content, nameof(props), props);
            this.AppendContent<DateTime>(content, nameof(recordedOn), recordedOn);
            // The method name stays "Save", not "SaveAsync", so both variants name the same
            // operation.
            string methodName = "Save";
            await SendRequestAsync(methodName, content);
        }
        #endregion
	}
}
