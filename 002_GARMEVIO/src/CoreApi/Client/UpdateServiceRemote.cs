/*
 * Client-side proxy with one remote operation, GetUpdatePath, offered in blocking and awaitable
 * forms. Both forms send the principal and session id under the keys "p" and "sessionId" to the
 * action of the same name and read the reply as a string.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

using GARMEVIO.Users.Contracts;


namespace GARMEVIO.CoreApi.Client
{
	public class UpdateServiceRemote : ApiClientBase, IUpdateService
	{
		public UpdateServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
			: base(apiUrl, authToken)
		{
			ServiceName = "UpdateService";
		}

		public string GetUpdatePath(Principal p, Guid sessionId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "sessionId", sessionId);

			var action = "GetUpdatePath";

			return SendRequest<string>(action, parms, true);
		}

		public async Task<string> GetUpdatePathAsync(Principal p, Guid sessionId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "sessionId", sessionId);

			var action = "GetUpdatePath";

			return await SendRequestAsync<string>(action, parms, true);
		}
	}
}
