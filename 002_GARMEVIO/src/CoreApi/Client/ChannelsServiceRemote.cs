/*
 * Remote proxy for IChannelsService with one operation: it sends the principal under key p to the
 * GetChannelOrg action of the service named ChannelsService, synchronously or asynchronously, and
 * returns the ChannelOrgDto that the base send helper produces.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;
using GARMEVIO.Library.Wireless;
using GARMEVIO.Users.Contracts;
using System.Net.Http.Headers;

namespace GARMEVIO.CoreApi.Client
{
	public class ChannelsServiceRemote : ApiClientBase, GARMEVIO.Users.Contracts.IChannelsService
		{
			public ChannelsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
			{
				ServiceName = "ChannelsService";
			}
			/// <summary>
			/// The principal is the only argument appended to the content.
			/// </summary>
			public ChannelOrgDto GetChannelOrg(Users.Client.Principal p)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
				var action = "GetChannelOrg";
								return SendRequest<ChannelOrgDto>(action, content, true);
						}
			public async Task<ChannelOrgDto> GetChannelOrgAsync(Users.Client.Principal p)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
				var action = "GetChannelOrg";
								return await SendRequestAsync<ChannelOrgDto>(action, content, true);
						}

		}
}
