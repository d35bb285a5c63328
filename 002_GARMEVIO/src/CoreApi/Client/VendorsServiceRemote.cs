/*
 * Proxy for the vendors service, offering one query by an array of ids and three write paths, each
 * as a sync method and an async method. The writes take three shapes: a whole DataSet through
 * Update, one VendorDto through Save, and a list through SaveList. Every method sends the caller's
 * Principal first. Update is the one method that adds its payload with AppendDataSet instead of
 * AppendContent.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using GARMEVIO.Lists.Contracts;
using System.Data;

namespace GARMEVIO.CoreApi.Client
{
    public class VendorsServiceRemote : ApiClientBase, IVendorsService
    {
        public VendorsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            this.ServiceName = "VendorsService";
        }

        public List<VendorDto> GetVendors(Principal p, Guid[] ids)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            // The ids array is appended as given, and neither a null nor an empty array is checked
            // here.
            AppendContent(contents, "ids", ids);
            var methodName = "GetVendors";
            return SendRequest<List<VendorDto>>(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task<List<VendorDto>> GetVendorsAsync(Principal p, Guid[] ids)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "ids", ids);
            var methodName = "GetVendors";
            return await SendRequestAsync<List<VendorDto>>(methodName, contents, true);
        }
        public void Update(Principal p, DataSet ds)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            // The DataSet goes through AppendDataSet rather than AppendContent, and UpdateAsync
            // must do the same to build an identical request.
            AppendDataSet(contents, "ds", ds);
            var methodName = "Update";
            SendRequest(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task UpdateAsync(Principal p, DataSet ds)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendDataSet(contents, "ds", ds);
            var methodName = "Update";
            await SendRequestAsync(methodName, contents, true);
        }
        public void Save(Principal principal, VendorDto vendor)
        {
            var contents = GetContents();
            // Save and SaveList use the key "principal", while GetVendors and Update use "p". Each
            // key string is what gets appended, so changing one changes what that call sends.
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "vendor", vendor);
            var methodName = "Save";
            SendRequest(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task SaveAsync(Principal principal, VendorDto vendor)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "vendor", vendor);
            var methodName = "Save";
            await SendRequestAsync(methodName, contents, true);
        }
        public void SaveList(Principal principal, List<VendorDto> vendors)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            // The whole list travels as a single "vendors" entry in one request, not as one
            // request per vendor.
            AppendContent(contents, "vendors", vendors);
            var methodName = "SaveList";
            SendRequest(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task SaveListAsync(Principal principal, List<VendorDto> vendors)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "vendors", vendors);
            var methodName = "SaveList";
            await SendRequestAsync(methodName, contents, true);
        }
    }
}
