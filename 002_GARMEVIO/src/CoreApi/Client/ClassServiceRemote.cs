/*
 * Client-side proxy for a remote item-class service that reads ItemClassDto lists by id and saves
 * one ItemClassDto, each call built from GetContents(), AppendContent entries and an action name
 * before the base class sends it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Library.Wireless;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class ClassServiceRemote : ApiClientBase, IClassService
    {
        public ClassServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "ClassService";
        }
        /// <summary>
        /// The id array is sent whole as one entry under ids and is not checked here, so an empty
        /// or null array goes in as given.
        /// </summary>
        public List<ItemClassDto> Get(Principal p, Guid[] ids)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "ids", ids);
            var action = "Get";
            return this.SendRequest<List<ItemClassDto>>(action, nameValueCollection, true);
        }
        public async Task<List<ItemClassDto>> GetAsync(Principal p, Guid[] ids)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "ids", ids);
            var action = "Get";
            return await this.SendRequestAsync<List<ItemClassDto>>(action, nameValueCollection, true);
        }
        /// <summary>
        /// Keys the caller as principal rather than p as Get does, and sends through the
        /// non-generic SendRequest, so the method returns nothing.
        /// </summary>
        public void Save(Principal principal, ItemClassDto itemClass)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "principal", principal);
            AppendContent(nameValueCollection, "itemClass", itemClass);
            var action = "Save";
            SendRequest(action, nameValueCollection, true);
        }
        /// <summary>
        /// Awaitable twin of Save with the same keys; the returned task carries no value.
        /// </summary>
        public async Task SaveAsync(Principal principal, ItemClassDto itemClass)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "principal", principal);
            AppendContent(nameValueCollection, "itemClass", itemClass);
            var action = "Save";
            await SendRequestAsync(action, nameValueCollection, true);
        }
    }
}
