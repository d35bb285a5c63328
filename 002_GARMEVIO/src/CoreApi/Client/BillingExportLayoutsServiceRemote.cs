using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data;
using GARMEVIO.Billing.Contracts;
using GARMEVIO.Billing.Contracts.DataSets;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Remote proxy for export layouts; the layout and column queries only read, while Delete,
    /// Update and SaveList change server data.
    /// </summary>
    public class BillingExportLayoutsServiceRemote : ApiClientBase, IBillingExportLayoutsService
    {
        public BillingExportLayoutsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
             : base(apiUrl, authToken)
        {
            // Must match the server's service name, since operation names such as Get and Update
            // repeat across services and only this name tells them apart.
            ServiceName = "BillingExportLayoutsService";
        }
        /// <summary>
		/// Returns the export layouts setup for the specified client.
		/// Includes autosend export layouts.
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<returns>List of ExportLayoutDto</returns>
		public List<ExportLayoutDto> Get(Principal p)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            var result = SendRequest<List<ExportLayoutDto>>("Get", c, true);
            return result;
        }

        public async Task<List<ExportLayoutDto>> GetAsync(Principal p)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            var result = await SendRequestAsync<List<ExportLayoutDto>>("Get", c, true);
            return result;
        }

        /// <summary>
		/// Deletes a layout if the layout is not in use.
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="layoutId">ExportLayoutId to delete</param>
		///<returns>Returns true if successful, false if layout is still in use</returns>
		public bool Delete(Principal p,System.Guid layoutId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "layoutId", layoutId);
            // A false result means the layout is still in use and was not deleted; it is not a
            // transport failure, so callers must check it.
            var result = SendRequest<System.Boolean>("Delete", c, true);
            return result;
        }

        /// <summary>
        /// Awaited twin of Delete with the same true or false meaning.
        /// </summary>
        public async Task<bool> DeleteAsync(Principal p,System.Guid layoutId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "layoutId", layoutId);
            var result = await SendRequestAsync<System.Boolean>("Delete", c, true);
            return result;
        }

		/// <summary>
		/// Sends a whole DataSet through AppendDataSet rather than AppendContent, so the server
		/// receives it in its DataSet form.
		/// </summary>
		public void Update(Principal p,System.Data.DataSet ds)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            // The key "ds" is the server parameter name and must stay as it is.
            AppendDataSet(c, "ds", ds);
            SendRequest("Update", c, true);
        }

        /// <summary>
        /// Awaited twin of Update, sending the same DataSet payload.
        /// </summary>
        public async Task UpdateAsync(Principal p,System.Data.DataSet ds)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendDataSet(c, "ds", ds);
            await SendRequestAsync("Update", c, true);
        }

        /// <summary>
		/// Saves a list of export layouts
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="exportLayoutDtos">Export layout DTOs to save</param>
		public void SaveList(Principal p,List<ExportLayoutDto> exportLayoutDtos)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            // The whole list goes as one request under one key, so its size sets the size of the
            // request.
            AppendContent(c, "exportLayoutDtos", exportLayoutDtos);
            SendRequest("SaveList", c, true);
        }

        public async Task SaveListAsync(Principal p,List<ExportLayoutDto> exportLayoutDtos)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "exportLayoutDtos", exportLayoutDtos);
            await SendRequestAsync("SaveList", c, true);
        }

        /// <summary>
		/// Get export layouts
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<returns>List of ExportLayoutDto</returns>
		public List<ExportLayoutDto> GetExportLayouts(Principal p)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            // This targets the GetExportLayouts operation, which is a separate operation from Get
            // even though both return the same list type.
            var result = SendRequest<List<ExportLayoutDto>>("GetExportLayouts", c, true);
            return result;
        }

        public async Task<List<ExportLayoutDto>> GetExportLayoutsAsync(Principal p)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            var result = await SendRequestAsync<List<ExportLayoutDto>>("GetExportLayouts", c, true);
            return result;
        }

        /// <summary>
		/// Get export layout by id
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="exportLayoutId">id of the export layout</param>
		///<returns>ExportLayoutDto</returns>
		public ExportLayoutDto GetLayoutById(Principal p,System.Guid exportLayoutId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "exportLayoutId", exportLayoutId);
            var result = SendRequest<ExportLayoutDto>("GetLayoutById", c, true);
            return result;
        }

        public async Task<ExportLayoutDto> GetLayoutByIdAsync(Principal p,System.Guid exportLayoutId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "exportLayoutId", exportLayoutId);
            var result = await SendRequestAsync<ExportLayoutDto>("GetLayoutById", c, true);
            return result;
        }

        /// <summary>
		/// Returns transactions details column info for AERS
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<returns>List of ExportColumnData</returns>
		public List<ExportColumnData> GetExportColumnsForDetails(Principal p)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            // Details and summary columns come from two separate operations; this one is only the
            // details set.
            var result = SendRequest<List<ExportColumnData>>("GetExportColumnsForDetails", c, true);
            return result;
        }

        /// <summary>
        /// Awaited twin of GetExportColumnsForDetails.
        /// </summary>
        public async Task<List<ExportColumnData>> GetExportColumnsForDetailsAsync(Principal p)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            var result = await SendRequestAsync<List<ExportColumnData>>("GetExportColumnsForDetails", c, true);
            return result;
        }

        /// <summary>
		/// Returns transactions summary column info for AERS
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<returns>List of ExportColumnData</returns>
		public List<ExportColumnData> GetExportColumnsForSummary(Principal p)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            var result = SendRequest<List<ExportColumnData>>("GetExportColumnsForSummary", c, true);
            return result;
        }

        /// <summary>
        /// Awaited twin of GetExportColumnsForSummary.
        /// </summary>
        public async Task<List<ExportColumnData>> GetExportColumnsForSummaryAsync(Principal p)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            var result = await SendRequestAsync<List<ExportColumnData>>("GetExportColumnsForSummary", c, true);
            return result;
        }
    }
}
