/*
 * Wraps the back-end search and lookup endpoints for the mobile app. Each public method builds
 * paging and filter query parameters, sends a GET or POST to a relative path, and maps the
 * returned DTO page into app models through DataMapper. It then rebuilds a PagedResultSet that
 * carries the server's page, page size and total count. A missing result or a null Response comes
 * back as null rather than an exception, so every caller must null-check. Several methods delegate
 * to one another: the tool listings funnel through GetToolsByQuery into GetItemSummaries,
 * GetCategorySummaries reuses GetCategories, and GetEntityById dispatches to the single-record
 * lookups.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Mapper;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Core.Services
{
    public class SearchService : BaseService
    {
        /// <summary>
        /// Keyword suggestion search sent as a POST to "Suggest". The bool rollup becomes the DTO's
        /// Rollup string: true sends "Entity", false sends an empty string, so
        /// GetSuggestionResults("drill", true) posts SearchString "drill" with Rollup "Entity".
        /// Paging goes in the query string, and the two empty strings leave CreateParams' remaining
        /// parameters blank.
        /// </summary>
        public async Task<PagedResultSet<SuggestionModel>> GetSuggestionResults(string keyword = null, bool rollup = false, int page = 1, int pageSize = 500)
        {
            var queryParams = CreateParams(page, pageSize, "", "");
            var content = new SuggestRequestDto { SearchString = keyword, Rollup = rollup? "Entity": "" };
            var result = await PostHttp<PagedResultSet<SuggestionDetailDto>>($"Suggest", queryParams, content);

            // A null result and a null Response both end here as null, so callers cannot tell a
            // failed call from an absent payload.
            if (result?.Response == null)
                return null;

            // Only the item list needs mapping; the paging numbers are copied unchanged from the
            // server's response below.
            var items = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<SuggestionModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }

        /// <summary>
        /// This overload always sends Rollup "Entity" and adds a type filter plus two optional
        /// flags, which stay null in the DTO when not given. Overload choice depends on argument
        /// types: ("x", "T") and ("x", "T", 2) both land here, because the third overload needs a
        /// third string.
        /// </summary>
        public async Task<PagedResultSet<SuggestionModel>> GetSuggestionResults(string keyword, string type,  int page = 1, int pageSize = 500, bool? isNoTransfer=null

            , bool? usePermittedStockpointId = null)
        {
            var queryParams = CreateParams(page, pageSize, "", "");
            var content = new SuggestRequestDto { SearchString = keyword, Type = type, Rollup = "Entity", UsePermittedStockpointId= usePermittedStockpointId, IsNoTransfer= isNoTransfer };
            var result = await PostHttp<PagedResultSet<SuggestionDetailDto>>($"Suggest", queryParams, content);

            if (result?.Response == null)
                return null;

            var items = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<SuggestionModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }

        /// <summary>
        /// The caller supplies the raw rollup string here. Passing "Entity" behaves like the
        /// overload above, and passing "" gives the same Rollup as the first overload with rollup
        /// false, but type and the two flags are also sent. A call with three strings, such as
        /// ("x", "Entity", "T"), resolves to this overload.
        /// </summary>
        public async Task<PagedResultSet<SuggestionModel>> GetSuggestionResults(string keyword, string rollup, string type, int page = 1, int pageSize = 500, bool? isNoTransfer = null, bool? usePermittedStockpointId = null)
        {
            var queryParams = CreateParams(page, pageSize, "", "");
            var content = new SuggestRequestDto { SearchString = keyword, Type = type, Rollup = rollup, UsePermittedStockpointId = usePermittedStockpointId, IsNoTransfer = isNoTransfer };
            var result = await PostHttp<PagedResultSet<SuggestionDetailDto>>($"Suggest", queryParams, content);

            if (result?.Response == null)
                return null;

            var items = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<SuggestionModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }

        /// <summary>
        /// Looks up suggestions for scanned barcode or RFID codes. Unlike the keyword searches,
        /// page and pageSize have no defaults.
        /// </summary>
        public async Task<PagedResultSet<SuggestionModel>> GetBarcodeRfidSuggestions(List<string> codes, int page, int pageSize, System.Guid? countTicketId = null, string itemType = null)
        {
            // A null or empty code list returns null before any request is made, so an empty scan
            // never reaches the server.
            if (codes == null || !codes.Any())
                return null;

            var queryParams = CreateParams(page, pageSize, "", "");
            var content = new SuggestBarcodeRequestDto { Barcodes = codes, ItemType = itemType };
            // Without a count ticket the request goes to the general "Suggest/Barcode" endpoint.
            // With one, the nullable Guid's ToString yields the Guid text, giving a path like
            // "CountTickets/<guid>/Suggest" so the lookup is scoped to that ticket.
            var path = countTicketId == null ? "Suggest/Barcode" : $"CountTickets/{countTicketId.ToString()}/Suggest";
            var result = await PostHttp<PagedResultSet<SuggestionDetailDto>>(path, queryParams, content);

            if (result?.Response == null)
                return null;

            var items = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<SuggestionModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }

        /// <summary>
        /// Fetches item summaries for one entity by building the path from type and id, for example
        /// type "Location" gives "Location/&lt;guid&gt;". Nothing checks type, so the string must
        /// match a route the server exposes.
        /// </summary>
        public async Task<PagedResultSet<ItemSummaryModel>> GetSearchResults(string type, System.Guid id, int page = 1, int pageSize = 25)
        {
            var queryParams = CreateParams(page, pageSize, "", "");
            var result = await GetHttp<PagedResultSet<ItemSummaryDto>>($"{type}/{id}", queryParams);

            if (result?.Response == null)
                return null;

            var items = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<ItemSummaryModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }

        /// <summary>
        /// Lists employees page by page through GET "Employee", mapping each EmployeeDetailDto to
        /// an EmployeeModel.
        /// </summary>
        public async Task<PagedResultSet<EmployeeModel>> GetEmployees(int page = 1, int pageSize = 25)
        {
            var queryParams = CreateParams(page, pageSize, "", "");
            var result = await GetHttp<PagedResultSet<EmployeeDetailDto>>($"Employee", queryParams);

            if (result?.Response == null)
                return null;

            var items = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<EmployeeModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }

        /// <summary>
        /// Lists locations page by page through GET "Location", mapping each LocationDetailDto to a
        /// LocationModel.
        /// </summary>
        public async Task<PagedResultSet<LocationModel>> GetLocations(int page = 1, int pageSize = 25)
        {
            var queryParams = CreateParams(page, pageSize, "", "");
            var result = await GetHttp<PagedResultSet<LocationDetailDto>>($"Location", queryParams);

            if (result?.Response == null)
                return null;

            var items = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<LocationModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }

        /// <summary>
        /// Pages through categories, optionally narrowed by a search term and a category type.
        /// </summary>
        public async Task<PagedResultSet<CategoryModel>> GetCategories(int page = 1, int pageSize = 25, string searchTerm = null, string categoryTypeChar = null)
        {
            var categoryTypeId = string.Empty;
            // Normalises the one-letter type before sending it: "T" and "Q" both become "T", "M"
            // stays "M", and any other value, null included, leaves an empty string.
            switch (categoryTypeChar)
            {
                case "T":
                case "Q":
                    categoryTypeId = "T";
                    break;
                case "M":
                    categoryTypeId = "M";
                    break;
            }

            // This uses CreateQueryParams, which takes the search term directly, rather than
            // CreateParams with its two trailing strings.
            var queryParams = CreateQueryParams(page, pageSize, searchTerm);
            // CategoryTypeId is added on every call, so an unmatched type still sends the key with
            // an empty value.
            queryParams.Add("CategoryTypeId", categoryTypeId);
            var result = await GetHttp<PagedResultSet<CategoryDetailDto>>("Category", queryParams);

            if (result?.Response == null)
                return null;

            var items = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<CategoryModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }

        /// <summary>
        /// Cost centers come back as DTOs with no mapping step. The search term goes into
        /// CreateParams' third argument.
        /// </summary>
        public async Task<PagedResultSet<CostCenterDto>> GetCostCenters(int page = 1, int pageSize = 25, string searchTerm = null)
        {
            var queryParams = CreateParams(page, pageSize, searchTerm, "");
            var result = await GetHttp<PagedResultSet<CostCenterDto>>("CostCenter", queryParams);

            if (result?.Response == null)
                return null;

            // ToList builds a new List from the returned sequence, and that list becomes the
            // Results of the rebuilt page.
            var items = result.Response.Results.ToList();

            return new PagedResultSet<CostCenterDto>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }

        /// <summary>
        /// Pages through cost codes with a global flag and an optional cost-center filter.
        /// </summary>
        public async Task<PagedResultSet<CostCodeDto>> GetCostCodes(int page = 1, int pageSize = 25, string searchTerm = "", bool isGlobal = false, System.Guid? costCenterId = null)
        {
            var queryParams = CreateParams(page, pageSize, searchTerm, "");
            // The flag is always sent, and bool.ToString yields "True" or "False".
            queryParams.Add("isglobal", isGlobal.ToString());
            // The cost-center key is added only when an id is given, so omitting it sends no
            // costCenterId parameter at all.
            if (costCenterId != null)
                queryParams.Add("costCenterId", costCenterId.Value.ToString());
            var result = await GetHttp<PagedResultSet<CostCodeDto>>("CostCode", queryParams);

            if (result?.Response == null)
                return null;

            var items = result.Response.Results.ToList();

            return new PagedResultSet<CostCodeDto>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }
        
        /// <summary>
        /// Common entry for the tool listings. The path has the form "{type}/{id}/ItemSummaries",
        /// and onlyPositiveQuantities goes on to CreateParams as its fifth argument. The wrappers
        /// below never pass it, so it stays null for them.
        /// </summary>
        public async Task<PagedResultSet<ItemSummaryModel>> GetToolsByQuery(System.Guid id, string type, int page = 1, int pageSize = 250, bool? onlyPositiveQuantities = null)
        {
            return await GetItemSummaries($"{type}/{id}/ItemSummaries", page, pageSize, onlyPositiveQuantities);
        }

        /// <summary>
        /// For example, GetToolsByEmployee(id) requests "Employee/&lt;guid&gt;/ItemSummaries" with
        /// page 1 and a page size of 250.
        /// </summary>
        public async Task<PagedResultSet<ItemSummaryModel>> GetToolsByEmployee(System.Guid id, int page = 1, int pageSize = 250)
        {
            return await GetToolsByQuery(id, "Employee", page, pageSize);
        }

        /// <summary>
        /// Requests "Category/&lt;guid&gt;/ItemSummaries" through GetToolsByQuery.
        /// </summary>
        public async Task<PagedResultSet<ItemSummaryModel>> GetToolsByCategory(System.Guid id, int page = 1,  int pageSize = 250)
        {
            return await GetToolsByQuery(id, "Category", page, pageSize);
        }

        /// <summary>
        /// Requests "Description/&lt;guid&gt;/ItemSummaries" through GetToolsByQuery.
        /// </summary>
        public async Task<PagedResultSet<ItemSummaryModel>> GetToolsByDescription(System.Guid id, int page = 1, int pageSize = 250)
        {
            return await GetToolsByQuery(id, "Description", page, pageSize);
        }

        /// <summary>
        /// Requests "Location/&lt;guid&gt;/ItemSummaries" through GetToolsByQuery.
        /// </summary>
        public async Task<PagedResultSet<ItemSummaryModel>> GetToolsByLocation(System.Guid id, int page = 1, int pageSize = 250)
        {
            return await GetToolsByQuery(id, "Location", page, pageSize);
        }
        
        /// <summary>
        /// Single-record fetch with no query parameters. The ModelDto is mapped to a
        /// ModelDataModel, and null comes back when there is no response.
        /// </summary>
        public async Task<ModelDataModel> GetModel(System.Guid modelId)
        {
            var result = await GetHttp<ModelDto>($"Model/{modelId}");

            if (result?.Response == null)
                return null;

            return DataMapper.Map(result.Response);
        }
        
        /// <summary>
        /// Requests "Model/&lt;guid&gt;/ItemSummaries" through GetToolsByQuery.
        /// </summary>
        public async Task<PagedResultSet<ItemSummaryModel>> GetToolsByModel(System.Guid id, int page = 1, int pageSize = 250)
        {
            return await GetToolsByQuery(id, "Model", page, pageSize);
        }

        /// <summary>
        /// Lists the current user's tools from "Self/AllMyTools". The filter decides which
        /// ownership kinds are requested, and the default shows assigned tools only.
        /// </summary>
        public async Task<PagedResultSet<ItemSummaryModel>> GetMyTools(int page = 1, int pageSize = 250, EntityFilterType filter = EntityFilterType.Assigned)
        {
            // Unlike the other list calls, true is passed as CreateParams' fifth argument here.
            var queryParams = CreateParams(page, pageSize, "", "", true);
            bool includeAssigned = false;
            bool includeRp = false;
            // All sets both flags, Assigned sets only includeAssigned, and Responsible sets only
            // includeRp. Any other filter value leaves both false, so both keys are sent as
            // "False".
            switch (filter)
            {
                case EntityFilterType.All:
                    includeAssigned = true;
                    includeRp = true;
                    break;
                case EntityFilterType.Assigned:
                    includeAssigned = true;
                    break;
                case EntityFilterType.Responsible:
                    includeRp = true;
                    break;
            }
            // The keys are lowercased before sending, so the server receives "includeassigned" and
            // "includerp". The values are interpolated bools, "True" or "False".
            queryParams.Add("IncludeAssigned".ToLowerInvariant(), $"{includeAssigned}");
            queryParams.Add("IncludeRP".ToLowerInvariant(), $"{includeRp}");
            var result = await GetHttp<PagedResultSet<ItemSummaryDto>>("Self/AllMyTools", queryParams);

            if (result?.Response == null)
                return null;

            var items = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<ItemSummaryModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }

        /// <summary>
        /// Shared by GetToolsByQuery. Its own default page size is 25, but every caller here passes
        /// a page size explicitly.
        /// </summary>
        private async Task<PagedResultSet<ItemSummaryModel>> GetItemSummaries(string path, int page = 1, int pageSize = 25, bool? onlyPositiveQuantities = null)
        {
            var queryParams = CreateParams(page, pageSize, "", "", onlyPositiveQuantities);
            var result = await GetHttp<PagedResultSet<ItemSummaryDto>>(path, queryParams);

            if (result?.Response == null)
                return null;

            var items = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<ItemSummaryModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }

        /// <summary>
        /// Lists model summaries from "Models/Summaries", optionally narrowed by search term, tool
        /// type and category.
        /// </summary>
        public async Task<PagedResultSet<ItemSummaryMiniModel>> GetAllModels(int page = 1, int pageSize = 25, string searchTerm = "", ToolTypeFilter filter = ToolTypeFilter.All, string categoryId = "")
        {
            return await GetItemMiniSummaries("Models/Summaries", page, pageSize, searchTerm, filter, categoryId);
        }

        /// <summary>
        /// Chooses how to build the query from the tool-type filter, then maps the
        /// ItemSummaryMiniDto page to mini models.
        /// </summary>
        private async Task<PagedResultSet<ItemSummaryMiniModel>> GetItemMiniSummaries(string path, int page = 1, int pageSize = 25, string searchTerm = "", ToolTypeFilter filter = ToolTypeFilter.All, string categoryId = "")
        {
            NameValueCollection queryParams = new NameValueCollection();
            // With All, the category id goes to CreateParams. Any other filter sends its enum
            // member name, via ToString, to CreateDataTypeParams together with the same paging,
            // search and category values.
            if (filter == ToolTypeFilter.All)
                queryParams = CreateParams(page, pageSize, searchTerm, categoryId);
            else
                queryParams = CreateDataTypeParams(filter.ToString(), page, pageSize, searchTerm, categoryId);

            var result = await GetHttp<PagedResultSet<ItemSummaryMiniDto>>(path, queryParams);

            if (result?.Response == null)
                return null;

            var items = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<ItemSummaryMiniModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }

        /// <summary>
        /// Pages through status codes from "StatusCode", with a default page size of 50 rather than
        /// 25.
        /// </summary>
        public async Task<PagedResultSet<StatusCodeModel>> GetStatusCodes(int page = 1, int pageSize = 50)
        {
            var queryParams = CreateParams(page, pageSize, "", "");
            var result = await GetHttp<PagedResultSet<StatusCodeDto>>("StatusCode", queryParams);

            if (result?.Response == null)
                return null;

            var items = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<StatusCodeModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }
        
        /// <summary>
        /// Dispatches by entity type to the employee or location lookup and maps the result to a
        /// common EntityModel. Any other type returns null without a request, and a null from
        /// either lookup is handed to DataMapper.Map as is.
        /// </summary>
        public async Task<EntityModel> GetEntityById(System.Guid id, EntityType type)
        {
            switch (type)
            {
                case EntityType.Employee:
                    return DataMapper.Map(await GetEmployeeById(id));
                case EntityType.Location:
                    return DataMapper.Map(await GetLocationById(id));
                default:
                    return null;
            }
        }

        /// <summary>
        /// GET "Location/&lt;guid&gt;". Returns null when there is no response, otherwise the
        /// mapped LocationModel.
        /// </summary>
        public async Task<LocationModel> GetLocationById(System.Guid id)
        {
            var result = await GetHttp<LocationDetailDto>($"Location/{id}");

            if (result?.Response == null)
                return null;

            var location = DataMapper.Map(result.Response);

            return location;
        }

        /// <summary>
        /// GET "Employee/&lt;guid&gt;". Returns null when there is no response, otherwise the
        /// mapped EmployeeModel.
        /// </summary>
        public async Task<EmployeeModel> GetEmployeeById(System.Guid id)
        {
            var result = await GetHttp<EmployeeDetailDto>($"Employee/{id}");

            if (result?.Response == null)
                return null;

            var employee = DataMapper.Map(result.Response);

            return employee;
        }

        /// <summary>
        /// GET "CostCenter/&lt;guid&gt;". Unlike GetCostCenters, the DTO is mapped to a
        /// CostCenterModel here.
        /// </summary>
        public async Task<CostCenterModel> GetCostCenter(System.Guid costCenterId)
        {
            var result = await GetHttp<CostCenterDto>($"CostCenter/{costCenterId}");

            if (result?.Response == null)
                return null;

            var costCenter = DataMapper.Map(result.Response);

            return costCenter;
        }

        /// <summary>
        /// GET "CostCode/&lt;guid&gt;". Unlike GetCostCodes, the DTO is mapped to a CostCodeModel
        /// here.
        /// </summary>
        public async Task<CostCodeModel> GetCostCode(System.Guid costCodeId)
        {
            var result = await GetHttp<CostCodeDto>($"CostCode/{costCodeId}");

            if (result?.Response == null)
                return null;

            var costCode = DataMapper.Map(result.Response);

            return costCode;
        }

        /// <summary>
        /// Free-text search over the "Entities" endpoint, narrowed by an entity filter.
        /// </summary>
        public async Task<PagedResultSet<EntitySummaryModel>> GetSearchEntitySummary(string searchTerm = null, EntityFilterType filterType = EntityFilterType.All, int page = 1, int pageSize = 500, bool? isNoTransfer = null, bool? usePermittedStockpointId=null)
        {
            NameValueCollection queryParams = null;
            // StockLocation sends no entity type character and a stock filter of true. Project
            // sends its type character with a stock filter of false. Every other filter sends its
            // type character and leaves the stock filter null.
            var isStockLocation = filterType == EntityFilterType.StockLocation;
            var entityType = isStockLocation ? null : filterType.ToEntityTypeChar();
            bool? isStockFilter = null;
            if (isStockLocation)
                isStockFilter = true;
            else if (filterType == EntityFilterType.Project)
                isStockFilter = false;


            // The null argument is the barcode slot, which only GetBarcodeEntitySummary fills.
            queryParams = CreateEntityParams(page, pageSize, searchTerm, entityType, isStockFilter, null, isNoTransfer, usePermittedStockpointId);
            // Entries marked not visible are always excluded from this search.
            queryParams.Add("IncludeNotVisible", "false");
            var result = await GetHttp<PagedResultSet<EntitySummaryDto>>("Entities", queryParams);
            if (result?.Response == null)
                return null;

            var items = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<EntitySummaryModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }

        /// <summary>
        /// Barcode counterpart of GetSearchEntitySummary, with the same filter mapping. It differs
        /// in four ways: the search term is always empty, the barcode is passed through,
        /// usePermittedStockpointId is not sent, and no IncludeNotVisible key is added. The request
        /// goes to "Entities/Barcode".
        /// </summary>
        public async Task<PagedResultSet<EntitySummaryModel>> GetBarcodeEntitySummary(string barcode = null, EntityFilterType filterType = EntityFilterType.All, int page = 1, int pageSize = 500,
           bool? isNoTransfer = null)
        {
            var isStockLocation = filterType == EntityFilterType.StockLocation;
            var entityType = isStockLocation ? null : filterType.ToEntityTypeChar();
            bool? isStockFilter = null;
            if (isStockLocation)
                isStockFilter = true;
            else if (filterType == EntityFilterType.Project)
                isStockFilter = false;

            var queryParams = CreateEntityParams(page, pageSize, "", entityType, isStockFilter, barcode, isNoTransfer);

            var result = await GetHttp<PagedResultSet<EntitySummaryDto>>("Entities/Barcode", queryParams);
            if (result?.Response == null)
                return null;

            var items = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<EntitySummaryModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }

        /// <summary>
        /// Pages through descriptions and maps them to CreateEntityModel items.
        /// </summary>
        public async Task<PagedResultSet<CreateEntityModel>> GetDescriptions(int page = 1, int pageSize = 25, string searchTerm = null, string toolTypeChar = null)
        {
            var queryParams = CreateQueryParams(page, pageSize, searchTerm);
            // DescriptionType is added on every call, even when toolTypeChar is null.
            queryParams.Add("DescriptionType", toolTypeChar);
            var result = await GetHttp<PagedResultSet<DescriptionDto>>("Description", queryParams);

            if (result?.Response == null)
                return null;

            var items = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<CreateEntityModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = items
            };
        }

        /// <summary>
        /// The response is read straight into CreateEntityModel, so there is no mapping. The
        /// returned Results is the same list object the response carried, not a copy.
        /// </summary>
        public async Task<PagedResultSet<CreateEntityModel>> GetManufacturers(int page = 1, int pageSize = 25, string searchTerm = null)
        {
            var queryParams = CreateQueryParams(page, pageSize, searchTerm);
            var result = await GetHttp<PagedResultSet<CreateEntityModel>>("Manufacturer", queryParams);

            if (result?.Response == null)
                return null;

            return new PagedResultSet<CreateEntityModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = result.Response.Results
            };
        }

        /// <summary>
        /// Unlike the entity search, this lookup sets IncludeNotVisible to "true" so hidden models
        /// are listed as well.
        /// </summary>
        public async Task<PagedResultSet<CreateEntityModel>> GetModels(int page = 1, int pageSize = 25, string searchTerm = null, string categoryId = null, string manufacturerId = null)
        {
            var queryParams = CreateQueryParams(page, pageSize, searchTerm);
            queryParams.Add("IncludeNotVisible", "true");
            // Both filter keys are added even when their ids are null.
            queryParams.Add("CategoryId", categoryId);
            queryParams.Add("ManufacturerId", manufacturerId);
            var result = await GetHttp<PagedResultSet<CreateEntityModel>>("Model", queryParams);

            if (result?.Response == null)
                return null;

            return new PagedResultSet<CreateEntityModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = result.Response.Results
            };
        }

        /// <summary>
        /// Reuses GetCategories, so the type passes through its switch, and "Q", for instance, is
        /// sent as "T". Each category is reduced to an Id and a Name taken from its Description.
        /// </summary>
        public async Task<PagedResultSet<CreateEntityModel>> GetCategorySummaries(int page = 1, int pageSize = 25, string searchTerm = null, string categoryTypeId = null)
        {
            var result = await GetCategories(page, pageSize, searchTerm, categoryTypeId);

            if (result == null)
                return null;

            return new PagedResultSet<CreateEntityModel>
            {
                Page = result.Page,
                PageSize = result.PageSize,
                TotalRecordCount = result.TotalRecordCount,
                Results = result.Results.Select(x => new CreateEntityModel()
                {
                    Id = x.Id,
                    Name = x.Description
                }).ToList()
            };
        }

        /// <summary>
        /// Posts a ScanBox search with no query parameters and returns the ModelItemModel list as
        /// received, without mapping or paging.
        /// </summary>
        public async Task<List<ModelItemModel>> SearchModels(string search, bool includeItems)
        {
            ScanBoxCriteria criteria = new ScanBoxCriteria() { SearchText = search, IncludeItemScan = includeItems };
            var result = await PostHttp<List<ModelItemModel>>($"ScanBox/Models", null, criteria);

            if (result?.Response == null)
                return null;

            return result.Response;
        }
        /// <summary>
        /// Request body for SearchModels. It carries the search text and whether individual item
        /// scans should be included.
        /// </summary>
        private class ScanBoxCriteria
        {
            public string SearchText { get; set; }
            public bool IncludeItemScan { get; set; }
        }
    }
}
