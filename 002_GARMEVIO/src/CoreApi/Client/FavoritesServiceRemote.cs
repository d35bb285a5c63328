/*
 * Reads and writes user favorites through a remote API as IFavoritesService. Most methods fill the
 * dictionary from GetContents with AppendContent, send an action name with true through
 * SendRequest or SendRequestAsync, and read the reply as the requested type. The DataTable pair
 * differs: GetFavoritesBySearchCriteria reads its reply with SendRequestReturnDataTable, and
 * UpdateFavorite adds its table with AppendDataTable. Every method has a blocking and an async
 * form that build identical requests.
 */
using System.Collections.Generic;
using GARMEVIO.Dashboards.Contracts;
using GARMEVIO.Library.Entities;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class FavoritesServiceRemote : ApiClientBase, IFavoritesService
    {
        public FavoritesServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "FavoritesService"; 
        }

        /// <summary>
        /// userId and moduleId are nullable and passed on unchecked. moduleId is a byte here, while
        /// GetFavorites and GetOptions take a FavoritesModule value instead.
        /// </summary>
        public System.Data.DataTable GetFavoritesBySearchCriteria(Principal p, System.Guid? userId, byte? moduleId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "userId", userId);
            AppendContent(contents, "moduleId", moduleId);
            string action = "GetFavoritesBySearchCriteria";
            return SendRequestReturnDataTable(action, contents, true);
        }
        /// <summary>
        /// Uses the async DataTable reader so the reply comes back as a DataTable, matching the
        /// blocking version.
        /// </summary>
        public async System.Threading.Tasks.Task<System.Data.DataTable> GetFavoritesBySearchCriteriaAsync(Principal p, System.Guid? userId, byte? moduleId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "userId", userId);
            AppendContent(contents, "moduleId", moduleId);
            string action = "GetFavoritesBySearchCriteria";
            return await SendRequestReturnDataTableAsync(action, contents, true);
        }

        /// <summary>
        /// The table goes through AppendDataTable, not AppendContent; these are separate base-class
        /// methods, so swapping one for the other is not a like-for-like change.
        /// </summary>
        public void UpdateFavorite(Principal p, System.Data.DataTable table)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendDataTable(contents, "table", table);
            string action = "UpdateFavorite";
            SendRequest(action, contents, true);
        }
        public async System.Threading.Tasks.Task UpdateFavoriteAsync(Principal p, System.Data.DataTable table)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendDataTable(contents, "table", table);
            string action = "UpdateFavorite";
            await SendRequestAsync(action, contents, true);
        }

        /// <summary>
        /// GetFavorites and GetOptions send identical contents, a principal and a module, and
        /// differ only in the action name, so the action string alone decides which list is asked
        /// for.
        /// </summary>
        public List<GetFavoriteDto> GetFavorites(Principal p, FavoritesModule module)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "module", module);
            string action = "GetFavorites";
            return SendRequest<List<GetFavoriteDto>>(action, contents, true);
        }
        public async System.Threading.Tasks.Task<List<GetFavoriteDto>> GetFavoritesAsync(Principal p, FavoritesModule module)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "module", module);
            string action = "GetFavorites";
            return await SendRequestAsync<List<GetFavoriteDto>>(action, contents, true);
        }

        public List<GetFavoriteDto> GetOptions(Principal p, FavoritesModule module)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "module", module);
            string action = "GetOptions";
            return SendRequest<List<GetFavoriteDto>>(action, contents, true);
        }
        public async System.Threading.Tasks.Task<List<GetFavoriteDto>> GetOptionsAsync(Principal p, FavoritesModule module)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "module", module);
            string action = "GetOptions";
            return await SendRequestAsync<List<GetFavoriteDto>>(action, contents, true);
        }

        /// <summary>
        /// The nav key list is added as one "navkeys" entry, and the reply is read as a string that
        /// this method returns unchanged.
        /// </summary>
        public string PostFavorites(Principal p, FavoritesModule module, List<FavoritesNavKey> navkeys)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "module", module);
            AppendContent(contents, "navkeys", navkeys);
            string action = "PostFavorites";
            return SendRequest<string>(action, contents, true);
        }
        public async System.Threading.Tasks.Task<string> PostFavoritesAsync(Principal p, FavoritesModule module, List<FavoritesNavKey> navkeys)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "module", module);
            AppendContent(contents, "navkeys", navkeys);
            string action = "PostFavorites";
            return await SendRequestAsync<string>(action, contents, true);
        }

        /// <summary>
        /// The ChangeSet of FavoritesEntity is sent whole as "changeSet". The action name "Save" is
        /// also used by ErrorsServiceRemote and FolderUsersServiceRemote, and only ServiceName
        /// differs between those clients.
        /// </summary>
        public void Save(Principal p, ChangeSet<FavoritesEntity> changeSet)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "changeSet", changeSet);
            string action = "Save";
            SendRequest(action, contents, true);
        }
        /// <summary>
        /// Must keep the "changeSet" key and the "Save" action in step with Save.
        /// </summary>
        public async System.Threading.Tasks.Task SaveAsync(Principal p, ChangeSet<FavoritesEntity> changeSet)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "changeSet", changeSet);
            string action = "Save";
            await SendRequestAsync(action, contents, true);
        }
    }
}
