/*
 * Forwards category reads and saves for ICategoriesService to a remote endpoint through the shared
 * ApiClientBase request helpers. Each method packs its arguments into a new content object under
 * string keys and sends that content with an action name. The reading methods return the typed
 * result of SendRequest, while the save methods use the untyped send overloads and return nothing.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;
using GARMEVIO.Library.Wireless;
using GARMEVIO.Lists.Contracts;
using System.Net.Http.Headers;
using GARMEVIO.Users.Client;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.CoreApi.Client
{
	public class CategoriesServiceRemote : ApiClientBase, GARMEVIO.Lists.Contracts.ICategoriesService
		{
			public CategoriesServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
			{
				ServiceName = "CategoriesService";
			}
			/// <summary>
			/// ids, number, description and includeDeleted are all forwarded as given, null
			/// included; how they combine as filters is decided by the remote action, not here.
			/// </summary>
			public List<CategoryDto> GetCategories(GARMEVIO.Users.Client.Principal p, List<Guid> ids, string number, string description, bool includeDeleted)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendContent(content, "ids",ids);
			AppendContent(content, "number",number);
			AppendContent(content, "description",description);
			AppendContent(content, "includeDeleted",includeDeleted);
				var action = "GetCategories";
								return SendRequest<List<CategoryDto>>(action, content, true);
						}
			public async Task<List<CategoryDto>> GetCategoriesAsync(GARMEVIO.Users.Client.Principal p, List<Guid> ids, string number, string description, bool includeDeleted)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendContent(content, "ids",ids);
			AppendContent(content, "number",number);
			AppendContent(content, "description",description);
			AppendContent(content, "includeDeleted",includeDeleted);
				var action = "GetCategories";
								return await SendRequestAsync<List<CategoryDto>>(action, content, true);
						}
			/// <summary>
			/// The key is principal here but p in GetCategories; the key strings, not the C#
			/// parameter names, are what gets sent, so they must not be tidied to match each other.
			/// </summary>
			public void SaveCategory(Users.Client.Principal principal, CategoryDto dto)
						{
							var content = GetContents();
			AppendContent(content, "principal",principal);
			AppendContent(content, "dto",dto);
				var action = "SaveCategory";
								SendRequest(action, content, true);
						}
			public async Task SaveCategoryAsync(Users.Client.Principal principal, CategoryDto dto)
						{
							var content = GetContents();
			AppendContent(content, "principal",principal);
			AppendContent(content, "dto",dto);
				var action = "SaveCategory";
								await SendRequestAsync(action, content, true);
						}

		}
}
