using System.Threading.Tasks;
using System.CodeDom.Compiler;
using GARMEVIO.Users.Client;
using GARMEVIO.Billing.Contracts;
using System;
namespace GARMEVIO.CoreApi.Client
{
    [GeneratedCodeAttribute("RemoteClientGenerator", "1.0.0.0")]
    public class BillingClientServiceRemote : ApiClientBase, IBillingClientService
    {
        public BillingClientServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken) 
        {
             ServiceName = "BillingClientService";
        }
        public Guid BeginRunExportJob(Principal p, BillingExportCriteria c)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(c), c);
            var endpoint = "BeginRunExportJob";
            return SendRequest<Guid>(endpoint, contents);
        }
        public async Task<Guid> BeginRunExportJobAsync(Principal p, BillingExportCriteria c)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(c), c);
            var endpoint = "BeginRunExportJob";
            return await SendRequestAsync<Guid>(endpoint, contents);
        }
        public Guid GetBillingBrowserView(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            var endpoint = "GetBillingBrowserView";
            return SendRequest<Guid>(endpoint, contents);
        }
        public async Task<Guid> GetBillingBrowserViewAsync(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            var endpoint = "GetBillingBrowserView";
            return await SendRequestAsync<Guid>(endpoint, contents);
        }
        public Guid GetBillingBrowserList(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            var endpoint = "GetBillingBrowserList";
            return SendRequest<Guid>(endpoint, contents);
        }
        public async Task<Guid> GetBillingBrowserListAsync(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            var endpoint = "GetBillingBrowserList";
            return await SendRequestAsync<Guid>(endpoint, contents);
        }
        public Guid GetRateSheetView(Principal p, Guid rateSheetId, byte entryType, byte rsTypeId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(rateSheetId), rateSheetId);
            AppendContent(contents, nameof(entryType), entryType);
            AppendContent(contents, nameof(rsTypeId), rsTypeId);
            var endpoint = "GetRateSheetView";
            return SendRequest<Guid>(endpoint, contents);
        }
        public async Task<Guid> GetRateSheetViewAsync(Principal p, Guid rateSheetId, byte entryType, byte rsTypeId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(rateSheetId), rateSheetId);
            AppendContent(contents, nameof(entryType), entryType);
            AppendContent(contents, nameof(rsTypeId), rsTypeId);
            var endpoint = "GetRateSheetView";
            return await SendRequestAsync<Guid>(endpoint, contents);
        }
        public Guid GetRateSheetList(Principal p, Guid rateSheetId, byte entryType, byte rsTypeId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(rateSheetId), rateSheetId);
            AppendContent(contents, nameof(entryType), entryType);
            AppendContent(contents, nameof(rsTypeId), rsTypeId);
            var endpoint = "GetRateSheetList";
            return SendRequest<Guid>(endpoint, contents);
        }
        public async Task<Guid> GetRateSheetListAsync(Principal p, Guid rateSheetId, byte entryType, byte rsTypeId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(rateSheetId), rateSheetId);
            AppendContent(contents, nameof(entryType), entryType);
            AppendContent(contents, nameof(rsTypeId), rsTypeId);
            var endpoint = "GetRateSheetList";
            return await SendRequestAsync<Guid>(endpoint, contents);
        }
        public byte[] GetRateSheetExcelSpreadSheet(Principal p, string fileName, RateSheetTemplateVersion? version)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(fileName), fileName);
            AppendContent(contents, nameof(version), version);
            var endpoint = "GetRateSheetExcelSpreadSheet";
            return SendRequest<byte[]>(endpoint, contents);
        }
        public async Task<byte[]> GetRateSheetExcelSpreadSheetAsync(Principal p, string fileName, RateSheetTemplateVersion? version)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(fileName), fileName);
            AppendContent(contents, nameof(version), version);
            var endpoint = "GetRateSheetExcelSpreadSheet";
            return await SendRequestAsync<byte[]>(endpoint, contents);
        }
        public Guid BeginPublishRateSheetToExcel(Principal p, Guid rateSheetId, string jobCostSortKey, bool jobCostSortAscending, string billingSortKey, bool billingSortAscending)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(rateSheetId), rateSheetId);
            AppendContent(contents, nameof(jobCostSortKey), jobCostSortKey);
            AppendContent(contents, nameof(jobCostSortAscending), jobCostSortAscending);
            AppendContent(contents, nameof(billingSortKey), billingSortKey);
            AppendContent(contents, nameof(billingSortAscending), billingSortAscending);
            var endpoint = "BeginPublishRateSheetToExcel";
            return SendRequest<Guid>(endpoint, contents);
        }
        public async Task<Guid> BeginPublishRateSheetToExcelAsync(Principal p, Guid rateSheetId, string jobCostSortKey, bool jobCostSortAscending, string billingSortKey, bool billingSortAscending)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(rateSheetId), rateSheetId);
            AppendContent(contents, nameof(jobCostSortKey), jobCostSortKey);
            AppendContent(contents, nameof(jobCostSortAscending), jobCostSortAscending);
            AppendContent(contents, nameof(billingSortKey), billingSortKey);
            AppendContent(contents, nameof(billingSortAscending), billingSortAscending);
            var endpoint = "BeginPublishRateSheetToExcel";
            return await SendRequestAsync<Guid>(endpoint, contents);
        }
        public Guid BeginImportRateSheetFromExcel(Principal p, Guid rateSheetId, string importWorkbookBase64)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(rateSheetId), rateSheetId);
            AppendContent(contents, nameof(importWorkbookBase64), importWorkbookBase64);
            var endpoint = "BeginImportRateSheetFromExcel";
            return SendRequest<Guid>(endpoint, contents);
        }
        public async Task<Guid> BeginImportRateSheetFromExcelAsync(Principal p, Guid rateSheetId, string importWorkbookBase64)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(rateSheetId), rateSheetId);
            AppendContent(contents, nameof(importWorkbookBase64), importWorkbookBase64);
            var endpoint = "BeginImportRateSheetFromExcel";
            return await SendRequestAsync<Guid>(endpoint, contents);
        }
    }
}
