// Part of the stand-in server (stubs/Server) for the app's two back-ends: the shared look-ups of
// the mobile REST API (SearchService, ListsService, UserService preferences). They search and page
// the seeded data with the query parameters BaseService's Create*Params send.
using System;
using System.Collections.Generic;
using System.Linq;
using GARMEVIO.Mobile.Shared.Dto;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;
using static Stubs.Server.StubServer;

namespace Stubs.Server
{
    public static class Lookups
    {
        public static void Map(IEndpointRouteBuilder api)
        {
            MapRest(api, "GET", "/Entities", c =>
                Paged(c, EntityQuery(c).Where(e => Call.Matches(c.Query("search"), Description(e), e.Number)).Select(EntitySummary)));

            MapRest(api, "GET", "/Entities/Barcode", c =>
            {
                var barcode = c.Query("barcode");
                return Paged(c, EntityQuery(c).Where(e => Same(barcode, e.BarCode) || Same(barcode, e.Number)).Select(EntitySummary));
            });

            MapRest(api, "POST", "/Suggest", c =>
            {
                var request = c.Body<SuggestRequestDto>() ?? new SuggestRequestDto();
                return Paged(c, Suggestions(c, request).Where(s => Call.Matches(request.SearchString, s.Value, s.Number)));
            });

            MapRest(api, "POST", "/Suggest/Barcode", c =>
            {
                var request = c.Body<SuggestBarcodeRequestDto>() ?? new SuggestBarcodeRequestDto();
                var codes = request.Barcodes ?? new List<string>();
                var items = c.Store.Items.Where(i => codes.Any(code => Same(code, i.Barcode) || Same(code, i.Number) || Same(code, i.Rfid)));
                return Paged(c, ItemSuggestions(c.Store, items)
                    .Where(s => string.IsNullOrEmpty(request.ItemType) || Same(request.ItemType, s.Type) || Same(request.ItemType, s.ItemTypeName)
                        || (Same(request.ItemType, "UniqueTools") && s.ItemTypeName == "UniqueItem")));
            });

            // The list type numbers the callers send (users of the org) are not told apart: every
            // list answered is the org's employees as UserDto, filtered by Inactive and Deleted.
            MapRest(api, "POST", "/Lists/GetItems", c =>
            {
                var request = c.Body<JObject>() ?? new JObject();
                var inactive = (bool?)request["Inactive"];
                var deleted = (bool?)request["Deleted"];
                return c.Store.Employees
                    .Where(e => (inactive == null || e.Inactive == inactive) && (deleted == null || e.Deleted == deleted))
                    .OrderBy(e => e.LastName).ThenBy(e => e.FirstName)
                    .Select(e => new UserDto { TwEntityId = e.Id, FirstName = e.FirstName, LastName = e.LastName, Email = e.Email })
                    .ToList();
            });

            MapRest(api, "GET", "/Employee", c =>
                Paged(c, Live(c.Store.Employees).Where(e => Call.Matches(c.Query("search"), e.Description, e.Number)).OrderBy(e => e.Description)));
            MapRest(api, "GET", "/Employee/{id:guid}", c =>
                (object)c.Store.Employee(Guid.Parse(c.Route("id"))) ?? NotFound("The employee"));

            MapRest(api, "GET", "/Location", c =>
                Paged(c, Live(c.Store.Locations).Where(l => Call.Matches(c.Query("search"), l.Description, l.Number)).OrderBy(l => l.Description)));
            MapRest(api, "GET", "/Location/{id:guid}", c =>
                (object)c.Store.Location(Guid.Parse(c.Route("id"))) ?? NotFound("The location"));

            MapRest(api, "GET", "/CostCenter", c =>
                Paged(c, c.Store.CostCenters.Where(cc => !cc.Deleted && !cc.Inactive && Call.Matches(c.Query("search"), cc.Description, cc.Number))
                    .OrderBy(cc => cc.Number)));
            MapRest(api, "GET", "/CostCenter/{id:guid}", c =>
                (object)c.Store.CostCenters.FirstOrDefault(cc => cc.Id == Guid.Parse(c.Route("id"))) ?? NotFound("The cost center"));

            // With a cost center: its codes, and the global ones (no cost center) when isglobal is
            // True. Without: the global codes when isglobal is True, else every code.
            MapRest(api, "GET", "/CostCode", c =>
            {
                var costCenterId = c.QueryGuid("costCenterId");
                var global = c.QueryBool("isglobal") ?? false;
                return Paged(c, c.Store.CostCodes
                    .Where(cc => !cc.Deleted && !cc.Inactive && Call.Matches(c.Query("search"), cc.Description, cc.Number))
                    .Where(cc => costCenterId != null
                        ? cc.CostCenterId == costCenterId || (global && cc.CostCenterId == null)
                        : !global || cc.CostCenterId == null)
                    .OrderBy(cc => cc.Number));
            });
            MapRest(api, "GET", "/CostCode/{id:guid}", c =>
                (object)c.Store.CostCodes.FirstOrDefault(cc => cc.Id == Guid.Parse(c.Route("id"))) ?? NotFound("The cost code"));

            MapRest(api, "GET", "/StatusCode", c =>
                Paged(c, c.Store.StatusCodes.Where(s => !s.Deleted && !s.Inactive && Call.Matches(c.Query("search"), s.Description, s.Number))));

            MapRest(api, "GET", "/Users/Preferences", c => c.User.Preferences);
            MapRest(api, "POST", "/Users/Preferences", c => c.User.Preferences = c.Body<UserPreferencesDto>() ?? new UserPreferencesDto());
        }

        static object Paged<T>(Call c, IEnumerable<T> all) => Store.Page(all, c.QueryInt("page", 1), c.QueryInt("pageSize", 25));

        static IEnumerable<T> Live<T>(IEnumerable<T> list) where T : EntityDto => list.Where(e => !e.Deleted && !e.Inactive);

        static bool Same(string a, string b) => !string.IsNullOrEmpty(a) && string.Equals(a.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

        /// <summary>An employee's description is "Last, First" (EmployeeDetailDto hides the stored one).</summary>
        static string Description(EntityDto e) => e is EmployeeDetailDto employee ? employee.Description : e.Description;

        static string TypeChar(EntityDto e) => e is EmployeeDetailDto ? "E" : "L";

        /// <summary>
        /// The entity filters of CreateEntityParams: entitytype "E"/"L", isstockpoint, isnotransfer
        /// (false: only entities that take transfers), usepermittedstockpointid (only entities under
        /// the user's stockpoint) and IncludeNotVisible.
        /// </summary>
        static IEnumerable<EntityDto> EntityQuery(Call c)
        {
            var type = c.Query("entitytype");
            var stockpoint = c.QueryBool("isstockpoint");
            var noTransfer = c.QueryBool("isnotransfer");
            var permitted = c.QueryBool("usepermittedstockpointid") ?? false;
            var includeNotVisible = c.QueryBool("IncludeNotVisible") ?? true;
            var user = c.User;
            return Live(c.Store.Entities())
                .Where(e => type == null || TypeChar(e) == type.ToUpperInvariant())
                .Where(e => stockpoint == null || (TypeChar(e) == "L" && e.IsStockpoint == stockpoint))
                .Where(e => noTransfer == null || e.IsTransferNotAllowed == noTransfer)
                .Where(e => !permitted || e.StockpointId == user.AssignedToId)
                .Where(e => includeNotVisible || e.IsVisible)
                .OrderBy(Description);
        }

        static EntitySummaryDto EntitySummary(EntityDto e) => new EntitySummaryDto
        {
            Id = e.Id,
            ParentId = e.ParentId,
            EntityType = TypeChar(e),
            Number = e.Number,
            Description = Description(e),
            IsStockpoint = e.IsStockpoint
        };

        /// <summary>
        /// Rollup picks what is suggested: "Entity" employees and locations, "costcenter" cost
        /// centers, "tools" items, empty all of entities and items. Type narrows entities to
        /// employees or locations.
        /// </summary>
        static IEnumerable<SuggestionDetailDto> Suggestions(Call c, SuggestRequestDto request)
        {
            var rollup = (request.Rollup ?? "").ToLowerInvariant();
            var type = (request.Type ?? "").ToLowerInvariant();
            var result = new List<SuggestionDetailDto>();
            var user = c.User;

            if (rollup == "" || rollup == "entity")
            {
                result.AddRange(Live(c.Store.Entities())
                    .Where(e => !type.StartsWith("employee") || TypeChar(e) == "E")
                    .Where(e => !type.StartsWith("location") || TypeChar(e) == "L")
                    .Where(e => request.IsNoTransfer == null || e.IsTransferNotAllowed == request.IsNoTransfer)
                    .Where(e => request.UsePermittedStockpointId != true || e.StockpointId == user.AssignedToId)
                    .OrderBy(Description)
                    .Select(e => new SuggestionDetailDto
                    {
                        Id = e.Id.ToString(),
                        Value = Description(e),
                        Number = e.Number,
                        Type = TypeChar(e) == "E" ? "Employee" : "Location",
                        ResultType = "Entity",
                        Rollup = "Entity",
                        Score = 1,
                        Metadata = new Dictionary<string, string> { { "IsStockpoint", e.IsStockpoint.ToString() } }
                    }));
            }

            if (rollup == "costcenter")
            {
                result.AddRange(c.Store.CostCenters.Where(cc => !cc.Deleted && !cc.Inactive).OrderBy(cc => cc.Number)
                    .Select(cc => new SuggestionDetailDto
                    {
                        Id = cc.Id.ToString(), Value = cc.Description, Number = cc.Number, Type = "CostCenter",
                        ResultType = "CostCenter", Rollup = "CostCenter", Score = 1, Metadata = new Dictionary<string, string>()
                    }));
            }

            if (rollup == "" || rollup == "tools")
                result.AddRange(ItemSuggestions(c.Store, c.Store.Items));

            // The search of everything also suggests models, descriptions and categories.
            if (rollup == "")
            {
                result.AddRange(c.Store.Models.Select(m => new SuggestionDetailDto { Id = m.Id.ToString(), Value = m.Manufacturer + " " + m.Model, Number = m.Number, Type = "Model", ResultType = "Model", Rollup = "Model", Score = 1, Metadata = new Dictionary<string, string>() }));
                result.AddRange(c.Store.Models.GroupBy(m => m.DescriptionId).Select(g => new SuggestionDetailDto { Id = g.Key.ToString(), Value = g.First().Description, Type = "Description", ResultType = "Description", Rollup = "Description", Score = 1, Metadata = new Dictionary<string, string>() }));
                result.AddRange(c.Store.Categories.Select(k => new SuggestionDetailDto { Id = k.Id.ToString(), Value = k.Description, Number = k.Number, Type = "Category", ResultType = "Category", Rollup = "Category", Score = 1, Metadata = new Dictionary<string, string>() }));
            }

            return result;
        }

        /// <summary>
        /// A unique tool or kit is suggested by its own id; quantity tools and materials once per
        /// model, by the model id.
        /// </summary>
        internal static IEnumerable<SuggestionDetailDto> ItemSuggestions(Store store, IEnumerable<Item> items)
        {
            // Type in the ItemType spelling: the scanner listeners parse it (ToItemType).
            var typeNames = new Dictionary<string, string> { { "T", "UniqueItem" }, { "Q", "QuantityItem" }, { "M", "MaterialItem" }, { "K", "Kit" } };
            var seen = new HashSet<Guid>();
            foreach (var item in items)
            {
                var unique = item.ItemType == "T" || item.ItemType == "K";
                var id = unique ? item.Id : item.ModelId;
                if (!seen.Add(id)) continue;
                var model = store.Model(item.ModelId);
                var summary = store.Summary(item);
                var suggestion = new SuggestionDetailDto
                {
                    Id = id.ToString(),
                    Value = model?.Description,
                    Number = unique ? item.Number : model?.Number,
                    Type = typeNames[item.ItemType],
                    Rollup = "Item",
                    Score = 1,
                    Metadata = new Dictionary<string, string>
                    {
                        { "ManufacturerName", model?.Manufacturer ?? "" },
                        { "ModelName", model?.Model ?? "" },
                        { "CategoryName", model?.Category ?? "" },
                        { "Barcode", item.Barcode ?? "" }
                    }
                };
                if (unique) suggestion.Metadata["AssignedTo"] = summary.AssignedTo ?? "";
                // The search page opens an item's detail for an item number match.
                suggestion.ResultType = "ItemNumber";
                yield return suggestion;
            }
        }
    }
}
