/*
 * Client proxy that meets ICatalogSearch by forwarding each call to a remote service instead of
 * searching locally. Every method follows one pattern: it takes a fresh content object from
 * GetContents and appends each argument under a string key. It then hands an action name, that
 * content and true to the base class's SendRequest or SendRequestAsync, and returns the result
 * typed as the interface requires.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;
using GARMEVIO.Library.Wireless;
using GARMEVIO.Catalog.Contracts.Search;
using System.Net.Http.Headers;
using GARMEVIO.Catalog.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
	public class CatalogSearchRemote : ApiClientBase, GARMEVIO.Catalog.Contracts.Search.ICatalogSearch
		{
			public CatalogSearchRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
			{
				// ServiceName is assigned after the base constructor has already run, so nothing
				// inside that constructor can see it; it only matters for requests issued later.
				ServiceName = "CatalogSearch";
			}

			/// <summary>
			/// Neither text nor max is checked here: an empty text or a zero or negative max goes
			/// to the remote action unchanged, so any limit on the list size has to come from the
			/// other end.
			/// </summary>
			public List<string> Suggest(string text, int max)
			{
				var content = GetContents();
				AppendContent(content, "text",text);
				AppendContent(content, "max",max);
				var action = "Suggest";
				return SendRequest<List<string>>(action, content, true);
			}
			
			/// <summary>
			/// Must stay in step with Suggest, with the same keys and action name; only the send
			/// call differs.
			/// </summary>
			public async Task<List<string>> SuggestAsync(string text, int max)
			{
				var content = GetContents();
				AppendContent(content, "text", text);
				AppendContent(content, "max", max);
				var action = "Suggest";
				return await SendRequestAsync<List<string>>(action, content, true);
			}
			/// <summary>
			/// The principal travels as ordinary content under key p, so the caller's identity is
			/// part of the request payload rather than being attached separately here.
			/// </summary>
			public CatalogSearchResponseDto SearchCatalog(GARMEVIO.Users.Client.Principal p, CatalogSearchRequestDto catalogSearchRequestDto)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendContent(content, "catalogSearchRequestDto",catalogSearchRequestDto);
				var action = "SearchCatalog";
								return SendRequest<CatalogSearchResponseDto>(action, content, true);
						}
			public async Task<CatalogSearchResponseDto> SearchCatalogAsync(GARMEVIO.Users.Client.Principal p, CatalogSearchRequestDto catalogSearchRequestDto)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendContent(content, "catalogSearchRequestDto",catalogSearchRequestDto);
				var action = "SearchCatalog";
								return await SendRequestAsync<CatalogSearchResponseDto>(action, content, true);
						}
			/// <summary>
			/// The action name Get is also used by CertificationsServiceRemote; the only thing that
			/// differs between the two clients' requests here is the ServiceName each constructor
			/// sets.
			/// </summary>
			public CatalogModel Get(Principal principal, string masterId, string catalogModelId, string csp)
						{
							var content = GetContents();
			AppendContent(content, "principal",principal);
			AppendContent(content, "masterId",masterId);
			AppendContent(content, "catalogModelId",catalogModelId);
			AppendContent(content, "csp",csp);
				var action = "Get";
								return SendRequest<CatalogModel>(action, content, true);
						}
			public async Task<CatalogModel> GetAsync(Principal principal, string masterId, string catalogModelId, string csp)
						{
							var content = GetContents();
			AppendContent(content, "principal",principal);
			AppendContent(content, "masterId",masterId);
			AppendContent(content, "catalogModelId",catalogModelId);
			AppendContent(content, "csp",csp);
				var action = "Get";
								return await SendRequestAsync<CatalogModel>(action, content, true);
						}

		}
}
