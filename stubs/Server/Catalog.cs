// Part of the stand-in server (stubs/Server) for the app's two back-ends: creating a new item
// (the CREATE NEW ITEM wizard): the manufacturers, descriptions and models to pick from and their
// creation, new categories, a new unique item, a new quantity tool or material with its model,
// stock of one at a stockpoint (ToolService, SearchService), and the core RPC NextNumberService
// (the next item number, numbers already in use, numbers the user gave).
using System;
using System.Collections.Generic;
using System.Linq;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Mobile.Shared.Model;
using GARMEVIO.Numbering.Contracts;
using Microsoft.AspNetCore.Routing;
using static Stubs.Server.StubServer;

namespace Stubs.Server
{
    public partial class Store
    {
        /// <summary>Manufacturers created by the app; the seeded ones are those the models name.</summary>
        public List<ManufacturerDto> NewManufacturers { get; } = new List<ManufacturerDto>();
        /// <summary>Descriptions created by the app; the seeded ones are those the models name.</summary>
        public List<DescriptionDto> NewDescriptions { get; } = new List<DescriptionDto>();
        /// <summary>Numbers the users gave items (NextNumberService.SaveUserNumber), by number type.</summary>
        public List<(NumberType Type, string Number)> UserNumbers { get; } = new List<(NumberType, string)>();

        public IEnumerable<ManufacturerDto> Manufacturers() =>
            Models.Where(m => m.ManufacturerId != null).GroupBy(m => m.ManufacturerId)
                .Select(g => new ManufacturerDto { Id = g.Key, Name = g.First().Manufacturer, Number = "" })
                .Concat(NewManufacturers.Where(n => Models.All(m => m.ManufacturerId != n.Id)));

        /// <summary>A description's type is its model's item type letter ("Q" tools count as "T").</summary>
        public IEnumerable<DescriptionDto> Descriptions() =>
            Models.Where(m => m.DescriptionId != null).GroupBy(m => m.DescriptionId)
                .Select(g => new DescriptionDto { Id = g.Key, Description = g.First().Description, DescriptionType = g.First().ItemType == "M" ? "M" : "T" })
                .Concat(NewDescriptions.Where(n => Models.All(m => m.DescriptionId != n.Id)));

        /// <summary>The items, unique or not, that carry a number (case ignored).</summary>
        public IEnumerable<Item> ItemsNumbered(string number) =>
            Items.Where(i => string.Equals(i.Number?.Trim(), number?.Trim(), StringComparison.OrdinalIgnoreCase));
    }

    public static class Catalog
    {
        public static void Map(IEndpointRouteBuilder api)
        {
            // ---- what a new model is made of ----

            MapRest(api, "GET", "/Manufacturer", c =>
                Paged(c, c.Store.Manufacturers().Where(m => Call.Matches(c.Query("query"), m.Name)).OrderBy(m => m.Name)
                    .Select(m => new { m.Id, m.Name })));

            MapRest(api, "POST", "/Manufacturer", c =>
            {
                var manufacturer = c.Body<ManufacturerDto>();
                if (string.IsNullOrWhiteSpace(manufacturer?.Name)) return Error(400, "A manufacturer needs a name.");
                var same = c.Store.Manufacturers().FirstOrDefault(m => Same(m.Name, manufacturer.Name));
                if (same != null) return new DefaultResponseDto { Id = same.Id.Value };
                manufacturer.Id = Guid.NewGuid();
                manufacturer.Name = manufacturer.Name.Trim();
                c.Store.NewManufacturers.Add(manufacturer);
                return new DefaultResponseDto { Id = manufacturer.Id.Value };
            });

            // DescriptionType "T" or "M" narrows the list; empty lists every type.
            MapRest(api, "GET", "/Description", c =>
            {
                var type = c.Query("DescriptionType");
                return Paged(c, c.Store.Descriptions()
                    .Where(d => type == null || d.DescriptionType == type)
                    .Where(d => Call.Matches(c.Query("query"), d.Description))
                    .OrderBy(d => d.Description));
            });

            MapRest(api, "POST", "/Description", c =>
            {
                var description = c.Body<DescriptionDto>();
                if (string.IsNullOrWhiteSpace(description?.Description)) return Error(400, "A description needs a text.");
                var same = c.Store.Descriptions().FirstOrDefault(d => Same(d.Description, description.Description) && d.DescriptionType == description.DescriptionType);
                if (same != null) return new DefaultResponseDto { Id = same.Id.Value };
                description.Id = Guid.NewGuid();
                description.Description = description.Description.Trim();
                c.Store.NewDescriptions.Add(description);
                return new DefaultResponseDto { Id = description.Id.Value };
            });

            // The GET of categories is in Items.cs.
            MapRest(api, "POST", "/Category", c =>
            {
                var category = c.Body<CategoryDto>();
                if (string.IsNullOrWhiteSpace(category?.Description)) return Error(400, "A category needs a description.");
                var same = c.Store.Categories.FirstOrDefault(k => Same(k.Description, category.Description) && k.TypeId == category.TypeId);
                if (same != null) return new DefaultResponseDto { Id = same.Id.Value };
                category.Id = Guid.NewGuid();
                category.Description = category.Description.Trim();
                c.Store.Categories.Add(category);
                return new DefaultResponseDto { Id = category.Id.Value };
            });

            // Models of the category and manufacturer chosen (either may be absent), named by their
            // model name.
            MapRest(api, "GET", "/Model", c =>
            {
                var categoryId = c.QueryGuid("CategoryId");
                var manufacturerId = c.QueryGuid("ManufacturerId");
                return Paged(c, c.Store.Models
                    .Where(m => !m.IsDeleted && (categoryId == null || m.CategoryId == categoryId) && (manufacturerId == null || m.ManufacturerId == manufacturerId))
                    .Where(m => Call.Matches(c.Query("query"), m.Model, m.Number))
                    .OrderBy(m => m.Model)
                    .Select(m => new { m.Id, Name = m.Model }));
            });

            MapRest(api, "POST", "/Model", c =>
            {
                var model = AddModel(c.Store, c.Body<ModelDto>());
                return model is ModelDto created ? new DefaultResponseDto { Id = created.Id.Value } : model;
            });

            // ---- new items ----

            // A unique item on a model, held by the entity assigned; its number must be free.
            MapRest(api, "POST", "/UniqueItem", c =>
            {
                var dto = c.Body<UniqueItemDto>();
                var store = c.Store;
                if (dto == null || store.Model(dto.ModelId) == null) return Error(400, "The model was not found.");
                if (store.Entity(dto.AssignedToId) == null) return Error(400, "The assignment was not found.");
                if (string.IsNullOrWhiteSpace(dto.Number)) return Error(400, "A tool number is required.");
                if (store.ItemsNumbered(dto.Number).Any()) return Error(409, $"{dto.Number} is already in use.");
                var item = new Item
                {
                    Id = Guid.NewGuid(), ModelId = dto.ModelId, ItemType = "T", Number = dto.Number.Trim(), Barcode = dto.Barcode,
                    SerialNumber = dto.SerialNumber, Rfid = dto.Rfid, AssignedToId = dto.AssignedToId, Quantity = 1,
                    StatusCodeId = store.StatusCodes.First().Id
                };
                store.Items.Add(item);
                return new DefaultResponseDto { Id = item.Id };
            });

            // A quantity tool or material and its model, with nothing in stock yet: its row is at the
            // user's stockpoint with quantity 0 until stock is tracked.
            foreach (var (route, type) in new[] { ("QuantityItem", "Q"), ("MaterialItem", "M") })
            {
                MapRest(api, "POST", "/" + route, c =>
                {
                    var dto = c.Body<QuantityItemNewPostDto>();
                    var store = c.Store;
                    if (dto?.Model == null || dto.Item == null) return Error(400, "The model and item are required.");
                    if (string.IsNullOrWhiteSpace(dto.Item.ItemNumber)) return Error(400, "An item number is required.");
                    if (store.ItemsNumbered(dto.Item.ItemNumber).Any()) return Error(409, $"{dto.Item.ItemNumber} is already in use.");
                    dto.Model.ItemType = type;
                    var model = Guid.TryParse(dto.Item.MasterId, out var masterId) && store.Model(masterId) != null
                        ? store.Model(masterId) : AddModel(store, dto.Model);
                    if (!(model is ModelDto created)) return model;
                    var item = new Item
                    {
                        Id = Guid.NewGuid(), ModelId = created.Id.Value, ItemType = type, Number = dto.Item.ItemNumber.Trim(),
                        Barcode = dto.Item.BarCode, SerialNumber = dto.Item.SerialNumber, AssignedToId = c.User.AssignedToId,
                        Quantity = 0, StatusCodeId = store.StatusCodes.First().Id
                    };
                    store.Items.Add(item);
                    return new ModelItemIdDto { ModelId = created.Id, ItemId = item.Id };
                });

                // Stock of an existing quantity tool or material at a stockpoint.
                MapRest(api, "POST", $"/{route}/{route}/Stock/{{stockpointId:guid}}", c =>
                {
                    var dto = c.Body<QuantityItemStockPostDto>();
                    var store = c.Store;
                    var stockpoint = store.Location(Guid.Parse(c.Route("stockpointId")));
                    if (stockpoint == null || !stockpoint.IsStockpoint) return Error(400, "The stockpoint was not found.");
                    var item = store.Items.FirstOrDefault(i => i.ItemType == type && (i.Id == dto?.ItemId || (dto?.ItemId == null && i.ModelId == dto?.ModelId)));
                    if (item == null) return Error(400, "The item was not found.");
                    if (dto.Quantity <= 0) return Error(400, "The quantity must be more than 0.");
                    var row = store.Items.FirstOrDefault(i => i.ItemType == type && i.ModelId == item.ModelId && i.AssignedToId == stockpoint.Id);
                    if (row == null)
                    {
                        row = new Item
                        {
                            Id = Guid.NewGuid(), ModelId = item.ModelId, ItemType = type, Number = item.Number, Barcode = item.Barcode,
                            AssignedToId = stockpoint.Id, Quantity = 0, StatusCodeId = item.StatusCodeId
                        };
                        store.Items.Add(row);
                    }
                    row.Quantity += dto.Quantity;
                    return new DefaultResponseDto { Id = row.Id };
                });
            }

            // ---- numbers (core RPC; the client sends no token) ----

            // The next free number: one past the highest all-digit number in use, from 10001.
            MapRpc(api, "NextNumberService", "GetNextNumber", c =>
            {
                var type = c.Arg<NumberType>("numberType");
                var used = c.Store.Items.Select(i => i.Number).Concat(c.Store.UserNumbers.Where(u => u.Type == type).Select(u => u.Number));
                var next = used.Select(n => long.TryParse(n, out var v) ? v : 0).Where(v => v >= 10000).DefaultIfEmpty(10000).Max() + 1;
                return new NextNumberDto
                {
                    Source = NumberSource.System, Type = type, Number = next.ToString(), AllowUserNumbers = true,
                    KnownDuplicates = new List<DuplicateNumberDto>()
                };
            }, anonymous: true);

            // The items and the user-given numbers that already carry the number.
            MapRpc(api, "NextNumberService", "OtherInstancesOfNumber", c =>
            {
                var type = c.Arg<NumberType>("numberType");
                var number = c.Arg<string>("number");
                var store = c.Store;
                var items = store.ItemsNumbered(number).GroupBy(i => i.ModelId)
                    .Select(g => new DuplicateNumberDto { Description = $"{g.First().Number} ({store.Model(g.Key)?.Description})" });
                var given = store.UserNumbers.Where(u => u.Type == type && Same(u.Number, number) && !store.ItemsNumbered(number).Any())
                    .Select(u => new DuplicateNumberDto { Description = u.Number });
                return items.Concat(given).ToList();
            }, anonymous: true);

            MapRpc(api, "NextNumberService", "SaveUserNumber", c =>
            {
                var number = c.Arg<string>("number");
                if (!string.IsNullOrWhiteSpace(number))
                    c.Store.UserNumbers.Add((c.Arg<NumberType>("numberType"), number.Trim()));
                return null;
            }, anonymous: true);
        }

        /// <summary>
        /// Adds a model of the category, manufacturer and description named by id; the names are
        /// taken from them. Answers the model, or an error when one of them is unknown.
        /// </summary>
        static object AddModel(Store store, ModelDto dto)
        {
            if (dto == null) return Error(400, "The model is required.");
            var category = store.Categories.FirstOrDefault(k => k.Id == dto.CategoryId);
            var manufacturer = store.Manufacturers().FirstOrDefault(m => m.Id == dto.ManufacturerId);
            var description = store.Descriptions().FirstOrDefault(d => d.Id == dto.DescriptionId);
            if (category == null || manufacturer == null || description == null)
                return Error(400, "The category, manufacturer and description must exist.");
            var model = new ModelDto
            {
                Id = Guid.NewGuid(), OrgId = Store.OrgId, ItemType = dto.ItemType, Number = string.IsNullOrWhiteSpace(dto.Number) ? "" : dto.Number,
                CategoryId = category.Id, Category = category.Description, ManufacturerId = manufacturer.Id, Manufacturer = manufacturer.Name,
                ManufacturerDescription = manufacturer.Name, DescriptionId = description.Id, Description = description.Description,
                Model = dto.Model, UpcNumber = dto.UpcNumber, TrackingMethod = dto.TrackingMethod, ReplacementCost = dto.ReplacementCost,
                Links = new Dictionary<string, Link>()
            };
            store.Models.Add(model);
            return model;
        }

        static object Paged<T>(Call c, IEnumerable<T> all) => Store.Page(all, c.QueryInt("page", 1), c.QueryInt("pageSize", 25));

        static bool Same(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);
    }
}
