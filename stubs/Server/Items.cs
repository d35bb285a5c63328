// Part of the stand-in server (stubs/Server) for the app's two back-ends: searching and browsing
// items (SearchService), an item's detail and what is done to it (ToolService, KitService: status,
// meter, edits, assignments, owner options), models and their images, attachments
// (AttachmentsService) and scan tracking (TrackingService), over the seeded items.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Mobile.Shared.Model;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json;
using static Stubs.Server.StubServer;

namespace Stubs.Server
{
    /// <summary>What a unique item holds besides its row in Store.cs.</summary>
    public partial class Item
    {
        public string MeterLevel { get; set; }
        public Guid? ResponsiblePartyId { get; set; }
        public string SerialNumber { get; set; }
        public string Rfid { get; set; }
        public Guid? KitId { get; set; }
        /// <summary>The row's inventory key, as StatusChanges names it.</summary>
        public string InvKeyHash => Id.ToString("N");
    }

    /// <summary>An attachment as AttachmentsService reads it (AttachmentModel), with its bytes.</summary>
    public class Attachment
    {
        public Guid AttachmentId { get; set; }
        public string OrgId { get; set; }
        public Guid RecordId { get; set; }
        public string Summary { get; set; }
        public string FileName { get; set; }
        public bool IsLink { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime ModifiedOn { get; set; }
        [JsonIgnore] public byte[] Content { get; set; }
    }

    public partial class Store
    {
        public List<Attachment> Attachments { get; } = new List<Attachment>();
        /// <summary>Model id to the image last uploaded for it.</summary>
        public Dictionary<Guid, byte[]> ModelImages { get; } = new Dictionary<Guid, byte[]>();
        /// <summary>Scans reported by TrackingService: (camera / barcode / rfid, item id).</summary>
        public List<(string Kind, Guid ItemId, Guid UserId)> ItemScans { get; } = new List<(string, Guid, Guid)>();
    }

    public static class Items
    {
        static readonly Dictionary<string, string> TypeRoutes = new Dictionary<string, string>
        {
            { "UniqueItem", "T" }, { "QuantityItem", "Q" }, { "MaterialItem", "M" }, { "Kit", "K" }
        };

        public static void Map(IEndpointRouteBuilder api)
        {
            // ---- search and browse ----

            MapRest(api, "GET", "/Self/AllMyTools", c =>
            {
                var assigned = c.QueryBool("includeassigned") ?? true;
                var responsible = c.QueryBool("includerp") ?? false;
                var me = c.User.Id;
                return Paged(c, c.Store.Items.Where(i => (assigned && i.AssignedToId == me) || (responsible && i.ResponsiblePartyId == me))
                    .Select(i => Summary(c.Store, i)));
            });

            // The items held by an employee or at a location, of a category, description or model,
            // or in a kit. onlyPositiveQuantities drops rows with nothing left.
            foreach (var route in new[] { "Employee", "Location", "Category", "Description", "Model", "Kit" })
            {
                MapRest(api, "GET", $"/{route}/{{id:guid}}/ItemSummaries", c =>
                {
                    var id = Guid.Parse(c.Route("id"));
                    var positive = c.QueryBool("onlypositives") ?? false;
                    var store = c.Store;
                    Func<Item, bool> fits = route switch
                    {
                        "Category" => i => store.Model(i.ModelId)?.CategoryId == id,
                        "Description" => i => store.Model(i.ModelId)?.DescriptionId == id,
                        "Model" => i => i.ModelId == id,
                        "Kit" => i => i.KitId == id,
                        _ => i => i.AssignedToId == id
                    };
                    return Paged(c, store.Items.Where(fits).Where(i => !positive || i.Quantity > 0).Select(i => Summary(store, i)));
                });
            }

            MapRest(api, "GET", "/Category", c =>
            {
                var type = c.Query("CategoryTypeId");
                return Paged(c, c.Store.Categories
                    .Where(k => type == null || k.TypeId == type)
                    .Where(k => Call.Matches(c.Query("query"), k.Description, k.Number))
                    .OrderBy(k => k.Description)
                    .Select(k => new CategoryDetailDto { Id = k.Id.Value, Number = k.Number, Description = k.Description, TypeId = k.TypeId }));
            });

            // ---- an item ----

            foreach (var pair in TypeRoutes)
            {
                var route = pair.Key;
                MapRest(api, "GET", $"/{route}/{{id:guid}}", c =>
                {
                    var item = Find(c.Store, Guid.Parse(c.Route("id")), route);
                    return item == null ? NotFound("The item") : Detail(c.Store, item, route, c.Address);
                });

                MapRest(api, "GET", $"/{route}/{{id:guid}}/Assignments", c =>
                {
                    var item = Find(c.Store, Guid.Parse(c.Route("id")), route);
                    if (item == null) return NotFound("The item");
                    var rows = Unique(item) ? new List<Item> { item } : c.Store.Items.Where(i => i.ModelId == item.ModelId).ToList();
                    return Paged(c, rows.Select(i => Assignment(c.Store, i)));
                });
            }

            // A unique item takes its whole edit; a quantity tool or material its barcode.
            MapRest(api, "PUT", "/UniqueItem/{id:guid}", c =>
            {
                var item = Find(c.Store, Guid.Parse(c.Route("id")), "UniqueItem");
                if (item == null) return NotFound("The item");
                var edit = c.Body<UpdateUniqueItemRequestDto>();
                item.Number = edit.Number;
                item.Barcode = edit.Barcode;
                item.Rfid = edit.Rfid;
                item.SerialNumber = edit.SerialNumber;
                item.MeterLevel = edit.MeterLevel;
                item.ResponsiblePartyId = edit.ResponsiblePartyId;
                item.IsTransferable = edit.IsTransferable;
                return new DefaultResponseDto { Id = item.Id };
            });
            foreach (var route in new[] { "QuantityItem", "MaterialItem" })
            {
                MapRest(api, "PUT", $"/{route}/{{id:guid}}", c =>
                {
                    var item = Find(c.Store, Guid.Parse(c.Route("id")), route);
                    if (item == null) return NotFound("The item");
                    var edit = c.Body<ItemPostDto>();
                    foreach (var row in c.Store.Items.Where(i => i.ModelId == item.ModelId))
                        row.Barcode = edit.BarCode;
                    return new DefaultResponseDto { Id = item.Id };
                });
            }

            // The status of an inventory row; part of a quantity row is split off with it.
            MapRest(api, "POST", "/StatusChanges", c =>
            {
                var change = c.Body<StatusChangeRequestDto>();
                var row = c.Store.Items.FirstOrDefault(i => i.InvKeyHash == change.InventoryKeyHash);
                if (row == null) return NotFound("The inventory row");
                if (!Unique(row) && change.Quantity > 0 && change.Quantity < row.Quantity)
                {
                    row.Quantity -= change.Quantity;
                    row = new Item
                    {
                        Id = Guid.NewGuid(), Number = row.Number, Barcode = row.Barcode, ModelId = row.ModelId, ItemType = row.ItemType,
                        Quantity = change.Quantity, AssignedToId = row.AssignedToId, IsTransferable = row.IsTransferable
                    };
                    c.Store.Items.Add(row);
                }
                row.StatusCodeId = change.StatusCodeId;
                return new DefaultResponseDto { Id = row.Id, Notes = change.Notes };
            });

            // Who may be named the owner of the quantity tool or material moved from transferFromId.
            MapRest(api, "GET", "/QuantityItem/QuantityItem/OwnerOptions/{fromId:guid}/{itemId:guid}", c =>
            {
                var fromId = Guid.Parse(c.Route("fromId"));
                var itemId = Guid.Parse(c.Route("itemId"));
                var item = Find(c.Store, itemId, "QuantityItem") ?? Find(c.Store, itemId, "MaterialItem");
                if (item == null) return NotFound("The item");
                return c.Store.Items.Where(i => i.ModelId == item.ModelId && i.AssignedToId == fromId && i.Quantity > 0)
                    .Select(i => new { OwnerId = i.AssignedToId, OwnerDescription = c.Store.NameOf(i.AssignedToId), QuantityAvailable = i.Quantity, InvKeyHash = i.InvKeyHash })
                    .ToList();
            });

            // ---- models ----

            MapRest(api, "GET", "/Model/{id:guid}", c =>
                (object)c.Store.Model(Guid.Parse(c.Route("id"))) ?? NotFound("The model"));

            MapRest(api, "PUT", "/Model/{id:guid}", c => UpdateModel(c.Store, Guid.Parse(c.Route("id")), c.Body<ModelDto>(), null, c.Address));

            MapRest(api, "PUT", "/ModelWithImage/{id:guid}", c =>
            {
                var form = Form(c);
                return UpdateModel(c.Store, Guid.Parse(c.Route("id")), JsonConvert.DeserializeObject<ModelDto>(form.Parts["model"]), form.File, c.Address);
            });

            MapRest(api, "POST", "/Image/{id:guid}", c =>
            {
                var model = c.Store.Model(Guid.Parse(c.Route("id")));
                if (model == null) return NotFound("The model");
                SetImage(c.Store, model, Form(c).File, c.Address);
                return new DefaultResponseDto { Id = model.Id.Value };
            });

            MapRest(api, "GET", "/Image/{id:guid}", c =>
                c.Store.ModelImages.TryGetValue(Guid.Parse(c.Route("id")), out var bytes)
                    ? Results.Bytes(bytes, "image/jpeg") : NotFound("The image"));

            // ---- attachments ----

            MapRest(api, "GET", "/attachments/{recordId:guid}", c =>
            {
                var recordId = Guid.Parse(c.Route("recordId"));
                return c.Store.Attachments.Where(a => a.RecordId == recordId).OrderByDescending(a => a.ModifiedOn).ToList();
            });

            MapRest(api, "GET", "/attachments/{id:guid}/link", c =>
            {
                var attachment = c.Store.Attachments.FirstOrDefault(a => a.AttachmentId == Guid.Parse(c.Route("id")));
                if (attachment == null) return NotFound("The attachment");
                return attachment.IsLink ? attachment.FileName : $"{c.Address}/attachments/{attachment.AttachmentId}/file";
            });

            MapRest(api, "GET", "/attachments/{id:guid}/file", c =>
            {
                var attachment = c.Store.Attachments.FirstOrDefault(a => a.AttachmentId == Guid.Parse(c.Route("id")));
                return attachment?.Content == null ? NotFound("The attachment") : Results.Bytes(attachment.Content, "application/octet-stream", attachment.FileName);
            }, anonymous: true);

            MapRest(api, "POST", "/attachments", c =>
            {
                var form = Form(c);
                var model = JsonConvert.DeserializeObject<Attachment>(form.Parts["model"]);
                var attachment = new Attachment
                {
                    AttachmentId = Guid.NewGuid(), OrgId = Store.OrgId, RecordId = model.RecordId, Summary = model.Summary,
                    FileName = form.FileName ?? "attachment", Content = form.File, CreatedOn = DateTime.UtcNow, ModifiedOn = DateTime.UtcNow
                };
                c.Store.Attachments.Add(attachment);
                return attachment;
            });

            // ---- scans ----

            foreach (var scan in new[] { "camera", "barcode", "rfid" })
            {
                MapRest(api, "POST", $"/Tracking/item/scan/{scan}/{{id:guid}}", c =>
                {
                    c.Store.ItemScans.Add((scan, Guid.Parse(c.Route("id")), c.User.Id));
                    return Results.Ok();
                });
            }
        }

        static object Paged<T>(Call c, IEnumerable<T> all) => Store.Page(all, c.QueryInt("page", 1), c.QueryInt("pageSize", 25));

        static bool Unique(Item i) => i.ItemType == "T" || i.ItemType == "K";

        /// <summary>
        /// The item a detail route names: a unique item or kit by its id; a quantity tool or material
        /// by one of its rows' ids or by its model id (as suggestions name it).
        /// </summary>
        static Item Find(Store store, Guid id, string route)
        {
            var type = TypeRoutes[route];
            return store.Items.FirstOrDefault(i => i.ItemType == type && i.Id == id)
                   ?? (Unique(new Item { ItemType = type }) ? null : store.Items.FirstOrDefault(i => i.ItemType == type && i.ModelId == id));
        }

        static ItemSummaryDto Summary(Store store, Item item)
        {
            var summary = store.Summary(item);
            summary.InvKeyHash = item.InvKeyHash;
            summary.KitId = item.KitId;
            summary.MeterLevel = item.MeterLevel;
            return summary;
        }

        /// <summary>
        /// An item's detail; a quantity tool or material counts every row of its model. Its image
        /// link names the address the request came to.
        /// </summary>
        static ItemBaseDto Detail(Store store, Item item, string route, string address)
        {
            ItemBaseDto dto = route switch
            {
                "UniqueItem" => new UniqueItemDto
                {
                    ResponsiblePartyId = item.ResponsiblePartyId,
                    ResponsiblePartyName = item.ResponsiblePartyId == null ? null : store.NameOf(item.ResponsiblePartyId.Value)
                },
                "Kit" => new KitDto(),
                _ => new QuantityItemDto()
            };
            var model = store.Model(item.ModelId);
            var status = store.StatusCodes.FirstOrDefault(s => s.Id == item.StatusCodeId);
            var holder = store.Entity(item.AssignedToId);
            var kit = item.KitId == null ? null : store.Items.FirstOrDefault(i => i.Id == item.KitId);
            dto.Links = new Dictionary<string, Link>();
            if (store.ModelImages.ContainsKey(item.ModelId))
                dto.Links["Image"] = new Link { Uri = $"{address}/Image/{item.ModelId}", Rel = "Image" };
            dto.Id = item.Id;
            dto.OrgId = Store.OrgId;
            dto.Number = item.Number;
            dto.Barcode = item.Barcode;
            dto.Rfid = item.Rfid;
            dto.SerialNumber = item.SerialNumber;
            dto.MeterLevel = item.MeterLevel;
            dto.ItemType = item.ItemType;
            dto.ModelId = item.ModelId;
            dto.ModelName = model?.Model;
            dto.DescriptionId = model?.DescriptionId;
            dto.ModelDescription = model?.Description;
            dto.ManufacturerName = model?.Manufacturer;
            dto.CategoryId = model?.CategoryId;
            dto.CategoryName = model?.Category;
            dto.ReplacementCost = model?.ReplacementCost;
            dto.InvKeyHash = item.InvKeyHash;
            dto.StatusCodeId = item.StatusCodeId;
            dto.Status = status?.Description;
            dto.OwnerId = item.AssignedToId;
            dto.OwnerName = store.NameOf(item.AssignedToId);
            dto.Quantity = Unique(item) ? 1 : store.Items.Where(i => i.ModelId == item.ModelId).Sum(i => i.Quantity);
            dto.IsTransferable = item.IsTransferable;
            dto.AssignedToId = item.AssignedToId;
            dto.AssignedToName = store.NameOf(item.AssignedToId);
            dto.AssignedEntityType = holder is EmployeeDetailDto ? "E" : "L";
            dto.IsAtStockpoint = holder?.IsStockpoint;
            dto.ParentKitId = item.KitId;
            dto.ParentKitNumber = kit?.Number;
            return dto;
        }

        static AssignmentDto Assignment(Store store, Item item)
        {
            var holder = store.Entity(item.AssignedToId);
            var status = store.StatusCodes.FirstOrDefault(s => s.Id == item.StatusCodeId);
            return new AssignmentDto
            {
                OrgId = Store.OrgId, ItemId = item.Id, ModelId = item.ModelId, AssignedToId = item.AssignedToId,
                AssignedToName = store.NameOf(item.AssignedToId), OwnerId = item.AssignedToId, OwnerName = store.NameOf(item.AssignedToId),
                StatusCodeId = item.StatusCodeId, Status = status?.Description, Quantity = item.Quantity, IsStockpoint = holder?.IsStockpoint ?? false,
                IsNonTransferable = !item.IsTransferable, EntityType = holder is EmployeeDetailDto ? "E" : "L",
                EntityTypeName = holder is EmployeeDetailDto ? "Employee" : "Location", InvKeyHash = item.InvKeyHash, ItemTypeId = item.ItemType,
                KitId = item.KitId?.ToString()
            };
        }

        /// <summary>
        /// The edit of a model: manufacturer, model name, category, description and UPC; the names
        /// follow the ids as the manufacturers, categories and descriptions the stand-in holds
        /// (created ones included) name them, looked up before the model takes the new id.
        /// </summary>
        static object UpdateModel(Store store, Guid id, ModelDto edit, byte[] image, string address)
        {
            var model = store.Model(id);
            if (model == null) return NotFound("The model");
            if (edit.ManufacturerId != model.ManufacturerId)
            {
                model.Manufacturer = model.ManufacturerDescription = store.Manufacturers().FirstOrDefault(m => m.Id == edit.ManufacturerId)?.Name ?? edit.Manufacturer;
                model.ManufacturerId = edit.ManufacturerId;
            }
            if (edit.CategoryId != model.CategoryId && edit.CategoryId != Guid.Empty)
            {
                model.CategoryId = edit.CategoryId;
                model.Category = store.Categories.FirstOrDefault(k => k.Id == edit.CategoryId)?.Description ?? edit.Category;
            }
            if (edit.DescriptionId != model.DescriptionId && edit.DescriptionId != Guid.Empty)
            {
                model.Description = store.Descriptions().FirstOrDefault(d => d.Id == edit.DescriptionId)?.Description ?? edit.Description;
                model.DescriptionId = edit.DescriptionId;
            }
            model.Model = edit.Model;
            model.UpcNumber = edit.UpcNumber;
            if (image != null) SetImage(store, model, image, address);
            return new DefaultResponseDto { Id = id };
        }

        /// <summary>Keeps the model's image, its link at the address the upload came to.</summary>
        static void SetImage(Store store, ModelDto model, byte[] image, string address)
        {
            store.ModelImages[model.Id.Value] = image;
            model.Links ??= new Dictionary<string, Link>();
            model.Links["Image"] = new Link { Uri = $"{address}/Image/{model.Id}", Rel = "Image" };
        }

        /// <summary>A multipart body: its text parts by name, and its "file" part.</summary>
        class FormBody
        {
            public Dictionary<string, string> Parts { get; } = new Dictionary<string, string>();
            public byte[] File { get; set; }
            public string FileName { get; set; }
        }

        static FormBody Form(Call c)
        {
            var form = c.Http.Request.ReadFormAsync().GetAwaiter().GetResult();
            var body = new FormBody();
            foreach (var part in form) body.Parts[part.Key] = part.Value.ToString();
            var file = form.Files["file"];
            if (file != null)
            {
                using var stream = new MemoryStream();
                file.CopyTo(stream);
                body.File = stream.ToArray();
                body.FileName = file.FileName;
            }
            return body;
        }
    }
}
