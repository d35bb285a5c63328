/*
 * Fetches the read items of one price import from the remote PriceImportItemService, in a blocking
 * and an awaitable form that build identical requests. The organisation id and import id are
 * appended under their parameter names and handed, with a fixed action name, to the base
 * SendRequest or SendRequestAsync.
 */
namespace GARMEVIO.CoreApi.Client
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using GARMEVIO.VendorPricing.Contracts.Dto;
    using GARMEVIO.VendorPricing.Contracts.Interfaces;

    public class PriceImportItemServiceRemote : ApiClientBase, IPriceImportItemService
    {
        public PriceImportItemServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "PriceImportItemService";
        }

        public List<PriceImportItemReadDto> GetPriceImportReadItems(string orgId, Guid priceImportId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(orgId), orgId);
            AppendContent(contents, nameof(priceImportId), priceImportId);
            // The action is a literal rather than nameof, so it does not follow the method name:
            // renaming GetPriceImportReadItems leaves "GetPriceImportReadItemsByImport" unchanged,
            // and the async form must keep the same string.
            const string Action = "GetPriceImportReadItemsByImport";
            return SendRequest<List<PriceImportItemReadDto>>(Action, contents);
        }
        
        public async Task<List<PriceImportItemReadDto>> GetPriceImportReadItemsAsync(string orgId, Guid priceImportId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(orgId), orgId);
            AppendContent(contents, nameof(priceImportId), priceImportId);
            const string Action = "GetPriceImportReadItemsByImport";
            return await SendRequestAsync<List<PriceImportItemReadDto>>(Action, contents);
        }
    }
}
