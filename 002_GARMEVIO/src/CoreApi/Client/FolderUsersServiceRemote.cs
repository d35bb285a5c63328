/*
 * Lists and saves folder users through a remote API as IFolderUsersService. Each method adds the
 * principal and one more argument to the dictionary from GetContents, then sends an action name
 * with true through SendRequest or SendRequestAsync. The GetAllByFolder pair reads the reply as
 * FolderUserDto items.
 */
using System.Collections.Generic;
using GARMEVIO.CustomReports.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class FolderUsersServiceRemote : ApiClientBase, IFolderUsersService
    {
        public FolderUsersServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "FolderUsersService";
        }

        /// <summary>
        /// The reply is read as IEnumerable&lt;FolderUserDto&gt;, not a List, so callers that need
        /// indexing must copy it into a list themselves.
        /// </summary>
        public IEnumerable<FolderUserDto> GetAllByFolder(Principal p, System.Guid folderId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folderId", folderId);
            string action = "GetAllByFolder";
            return SendRequest<IEnumerable<FolderUserDto>>(action, contents, true);
        }
        public async System.Threading.Tasks.Task<IEnumerable<FolderUserDto>> GetAllByFolderAsync(Principal p, System.Guid folderId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folderId", folderId);
            string action = "GetAllByFolder";
            return await SendRequestAsync<IEnumerable<FolderUserDto>>(action, contents, true);
        }

        /// <summary>
        /// Sends the whole FolderUserDto as one entry under the "Save" action and returns nothing.
        /// </summary>
        public void Save(Principal p, FolderUserDto folderUserDto)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folderUserDto", folderUserDto);
            string action = "Save";
            SendRequest(action, contents, true);
        }
        public async System.Threading.Tasks.Task SaveAsync(Principal p, FolderUserDto folderUserDto)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folderUserDto", folderUserDto);
            string action = "Save";
            await SendRequestAsync(action, contents, true);
        }
    }
}
