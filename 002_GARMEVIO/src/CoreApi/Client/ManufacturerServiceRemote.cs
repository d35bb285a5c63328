/*
 * Calls the remote "ManufacturerService" to look up a manufacturer's data source id, fetch
 * manufacturers by id, save a manufacturer, apply a DataSet update, and read, save or delete a
 * manufacturer image. Every method fills the dictionary from GetContents under fixed keys and
 * sends it with an operation name and true through SendRequest or its asynchronous form. Update is
 * the only pair that adds its argument with AppendDataSet instead of AppendContent. Each
 * synchronous method has an asynchronous twin that sends identical keys.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Stock.Contracts;
using System.Data;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.CoreApi.Client
{
    public class ManufacturerServiceRemote : ApiClientBase, IManufacturerService
    {
        public ManufacturerServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = @"ManufacturerService";
        }

        public Guid? GetManufacturerDataSourceId(Guid manufId, string orgId)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "manufId", manufId);
            AppendContent(content, "orgId", orgId);
            const string method = "GetManufacturerDataSourceId";
            // The result type is Guid?, so a null answer can come back and callers must check for
            // it before using the id.
            return SendRequest<Guid?>(method, content, true);
        }

        public async Task<Guid?> GetManufacturerDataSourceIdAsync(Guid manufId, string orgId)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "manufId", manufId);
            AppendContent(content, "orgId", orgId);
            const string method = "GetManufacturerDataSourceId";
            return await SendRequestAsync<Guid?>(method, content, true);
        }

        public List<ManufacturerDto> GetManufacturersById(string orgId, Guid[] ids)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "orgId", orgId);
            // The whole array goes in under the single key "ids", so all of them are looked up in
            // one request.
            AppendContent(content, "ids", ids);
            // The operation name sent here is worded differently from this method's own name. The
            // string in method is what goes into the request, so it must stay exactly as written
            // and cannot be found by searching for the C# name.
            const string method = "GetManufactuersByArrayIds";
            return SendRequest<List<ManufacturerDto>>(method, content, true);
        }

        public async Task<List<ManufacturerDto>> GetManufacturersByIdAsync(string orgId, Guid[] ids)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "ids", ids);
            const string method = "GetManufactuersByArrayIds";
            return await SendRequestAsync<List<ManufacturerDto>>(method, content, true);
        }

        public void SaveManufacturer(Principal principal, ManufacturerDto dto)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "principal", principal);
            // The full ManufacturerDto is appended under "dto" together with the principal in a
            // single request.
            AppendContent(content, "dto", dto);
            const string method = "SaveManufacturer";
            SendRequest(method, content, true);
        }

        public async Task SaveManufacturerAsync(Principal principal, ManufacturerDto dto)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "principal", principal);
            AppendContent(content, "dto", dto);
            const string method = "SaveManufacturer";
            await SendRequestAsync(method, content, true);
        }

        public void Update(DataSet ds)
        {
            Dictionary<string, string> content = GetContents();
            // The DataSet goes through AppendDataSet rather than AppendContent. Update and
            // UpdateAsync are the only methods in these clients that call it.
            AppendDataSet(content, "ds", ds);
            const string method = "Update";
            SendRequest(method, content, true);
        }

        public async Task UpdateAsync(DataSet ds)
        {
            Dictionary<string, string> content = GetContents();
            AppendDataSet(content, "ds", ds);
            const string method = "Update";
            await SendRequestAsync(method, content, true);
        }

        public Uri GetImageUrl(string orgId, Guid id)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "id", id);
            const string method = "GetImageUrl";
            // The image location is built from the response, not worked out locally from orgId and
            // id.
            return SendRequest<Uri>(method, content, true);
        }
        
        public async Task<Uri> GetImageUrlAsync(string orgId, Guid id)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "id", id);
            const string method = "GetImageUrl";
            return await SendRequestAsync<Uri>(method, content, true);
        }

        public void SaveImage(string orgId, Guid id, byte[] image)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "id", id);
            // The image bytes are appended under "image" in the same dictionary as the ids. No
            // size or format check is made before sending.
            AppendContent(content, "image", image);
            const string method = "SaveImage";
            SendRequest(method, content, true);
        }

        public async Task SaveImageAsync(string orgId, Guid id, byte[] image)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "id", id);
            AppendContent(content, "image", image);
            const string method = "SaveImage";
            await SendRequestAsync(method, content, true);
        }

        public void DeleteImage(string orgId, Guid id)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "id", id);
            const string method = "DeleteImage";
            // Called as a statement, so the caller is given no result to show whether an image
            // existed.
            SendRequest(method, content, true);
        }
        public async Task DeleteImageAsync(string orgId, Guid id)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "id", id);
            const string method = "DeleteImage";
            await SendRequestAsync(method, content, true);
        }
    }
}
