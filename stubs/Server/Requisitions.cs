// Part of the stand-in server (stubs/Server) for the app's two back-ends: requisitions (the mobile
// REST `Requisitions` routes RequisitionsService calls, and the core RPC RequisitionRequestService
// for requisition requests), their collaboration messages (`collaborate`, CollaborationService), the
// model summaries the requisition's item picker lists (`Models/Summaries`) and the scan box's model
// search (`ScanBox/Models`). A saved requisition is then listed; a submitted one moves to Submitted.
using System;
using System.Collections.Generic;
using System.Linq;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Requisitions.Contracts;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;
using static Stubs.Server.StubServer;

namespace Stubs.Server
{
    /// <summary>A requisition as the server holds it: its header, its lines and who made it.</summary>
    public class Requisition
    {
        public RequisitionDto Header { get; set; }
        public List<RequisitionItemDto> Items { get; set; } = new List<RequisitionItemDto>();
        public Guid CreatedById { get; set; }
    }

    public partial class Store
    {
        public static readonly Guid SeededRequestId = Id(11, 1);
        public static readonly Guid SeededRequisitionId = Id(11, 2);

        public List<Requisition> Requisitions { get; } = new List<Requisition>
        {
            // A requisition request made on the web for the demo user, read through the RPC service.
            new Requisition
            {
                CreatedById = DemoUserId,
                Header = new RequisitionDto
                {
                    Id = SeededRequestId, Number = "1", Status = "Submitted", IsRequisitionRequest = true,
                    DeliverToEntityId = NorthJobId, DeliverToEntityName = "North Job Site",
                    DeliverFromEntityId = MainWarehouseId, DeliverFromEntityName = "Main Warehouse", Note = "For the slab pour"
                },
                Items =
                {
                    new RequisitionItemDto
                    {
                        Id = Id(12, 1).ToString(), RequisitionId = SeededRequestId, ModelId = Id(4, 3), DescriptionId = Id(6, 3), ItemType = "Q",
                        Description = "Step Ladder 8ft", Model = "SL-8", Manufacturer = "Climbco", OrgId = OrgId, RequestedQuantity = 2, FulfilledQuantity = 1
                    }
                }
            },
            // A requisition the demo user submitted from the app.
            new Requisition
            {
                CreatedById = DemoUserId,
                Header = new RequisitionDto
                {
                    Id = SeededRequisitionId, Number = "2", Status = "Submitted",
                    DeliverToEntityId = SouthJobId, DeliverToEntityName = "South Job Site",
                    DeliverFromEntityId = MainWarehouseId, DeliverFromEntityName = "Main Warehouse", Note = "Week two"
                },
                Items =
                {
                    new RequisitionItemDto
                    {
                        Id = Id(12, 2).ToString(), RequisitionId = SeededRequisitionId, ModelId = Id(4, 2), DescriptionId = Id(6, 2), ItemType = "T",
                        Description = "Angle Grinder", Model = "AG-115", Manufacturer = "Acme", OrgId = OrgId, RequestedQuantity = 1, Generic = true
                    }
                }
            }
        };

        public List<CollaborationMessagesDto> Messages { get; } = new List<CollaborationMessagesDto>();

        public Requisition FindRequisition(Guid id) => Requisitions.FirstOrDefault(r => r.Header.Id == id);
    }

    public static class Requisitions
    {
        /// <summary>The listing takes tickets to arrive ordered by status: drafts first.</summary>
        static readonly string[] StatusOrder = { "Draft", "Submitted", "In Progress", "Completed" };

        public static void Map(IEndpointRouteBuilder api)
        {
            // The user's requisitions; Open leaves out completed ones.
            MapRest(api, "GET", "/Requisitions", c =>
            {
                var open = c.QueryBool("Open") ?? false;
                return Store.Page(c.Store.Requisitions
                    .Where(r => r.CreatedById == c.User.Id && (!open || r.Header.Status != "Completed"))
                    .OrderBy(r => Array.IndexOf(StatusOrder, r.Header.Status)).ThenBy(r => int.TryParse(r.Header.Number, out var n) ? n : 0)
                    .Select(r => r.Header), c.QueryInt("page", 1), c.QueryInt("pageSize", 25));
            });

            MapRest(api, "GET", "/Requisitions/{id:guid}", c =>
                (object)c.Store.FindRequisition(Guid.Parse(c.Route("id")))?.Header ?? NotFound("The requisition"));

            MapRest(api, "GET", "/Requisitions/{id:guid}/Items", c =>
            {
                var requisition = c.Store.FindRequisition(Guid.Parse(c.Route("id")));
                if (requisition == null) return NotFound("The requisition");
                return Store.Page(requisition.Items, c.QueryInt("page", 1), c.QueryInt("pageSize", 25));
            });

            MapRest(api, "POST", "/Requisitions", c =>
            {
                var body = c.Body<RequisitionSaveDto>();
                var requisition = new Requisition { CreatedById = c.User.Id, Header = new RequisitionDto { Id = Guid.NewGuid() } };
                requisition.Header.Number = (c.Store.Requisitions.Select(r => int.TryParse(r.Header.Number, out var n) ? n : 0).DefaultIfEmpty(0).Max() + 1).ToString();
                c.Store.Requisitions.Add(requisition);
                return Save(c.Store, requisition, body);
            });

            MapRest(api, "PUT", "/Requisitions/{id:guid}", c =>
            {
                var requisition = c.Store.FindRequisition(Guid.Parse(c.Route("id")));
                if (requisition == null) return NotFound("The requisition");
                return Save(c.Store, requisition, c.Body<RequisitionSaveDto>());
            });

            MapRest(api, "DELETE", "/Requisitions/{id:guid}", c =>
            {
                var requisition = c.Store.FindRequisition(Guid.Parse(c.Route("id")));
                if (requisition == null) return NotFound("The requisition");
                c.Store.Requisitions.Remove(requisition);
                return new DefaultResponseDto();
            });

            // Requests are filled from the user's assigned stockpoint (the route's id is not used).
            MapRest(api, "GET", "/requisitions/defaultFromLocation/{id:guid}", c =>
            {
                var stockpoint = c.Store.Location(c.User.AssignedToId);
                return new { EntityId = stockpoint.Id, Description = stockpoint.Description };
            });

            MapRpc(api, "RequisitionRequestService", "GetRequisitionRequestByHeaderId", c =>
            {
                var r = c.Store.FindRequisition(c.Arg<Guid>("requestHeaderId"));
                if (r == null || !r.Header.IsRequisitionRequest) return null;
                return new RequisitionRequestDto
                {
                    RequisitionRequestHeaderId = r.Header.Id.Value, OrgId = Store.OrgId, Number = int.Parse(r.Header.Number),
                    RequestedToId = r.Header.DeliverToEntityId ?? Guid.Empty, RequestedTo = r.Header.DeliverToEntityName,
                    RequestedFromId = r.Header.DeliverFromEntityId ?? Guid.Empty, RequestedFrom = r.Header.DeliverFromEntityName,
                    RequestedToCostCenterId = r.Header.CostCenterId, RequestedToCostCodeId = r.Header.CostCodeId, CostCode = r.Header.CostCodeName,
                    RequestedDueDate = r.Header.DueBy, Note = r.Header.Note,
                    Status = r.Header.Status == "Completed" ? RequisitionRequestStatus.Completed
                        : r.Header.Status == "In Progress" ? RequisitionRequestStatus.InProgress : RequisitionRequestStatus.Requested
                };
            });

            MapRpc(api, "RequisitionRequestService", "GetRequisitionRequestItems", c =>
            {
                var r = c.Store.FindRequisition(c.Arg<Guid>("requestHeaderId"));
                return r?.Items.Select(i => new RequisitionRequestItemReadDto
                {
                    Id = i.Id, ItemId = i.ItemId, ItemType = i.ItemType, Model = i.Model, Manufacturer = i.Manufacturer,
                    Description = i.Description, DescriptionId = i.DescriptionId ?? Guid.Empty, ModelId = i.ModelId ?? Guid.Empty,
                    RequestedQuantity = i.RequestedQuantity, TransferredQuantity = i.FulfilledQuantity,
                    UndecidedQuantity = i.RequestedQuantity - i.FulfilledQuantity, OrgId = Store.OrgId, RequisitionId = r.Header.Id.Value
                }).ToList();
            });

            MapRest(api, "GET", "/collaborate/{recordId:guid}/{recordType}", c =>
            {
                var recordId = Guid.Parse(c.Route("recordId"));
                var recordType = c.Route("recordType");
                return c.Store.Messages.Where(m => m.RecordId == recordId && string.Equals(m.RecordType, recordType, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(m => m.CreatedOn).ToList();
            });

            MapRest(api, "POST", "/collaborate", c =>
            {
                var message = c.Body<CollaborationMessagesDto>();
                message.MessageId = Guid.NewGuid();
                message.OrgId = Store.OrgId;
                message.AuthorId = c.User.Id;
                message.AuthorName = c.Store.NameOf(c.User.Id);
                message.CreatedOn = message.ModifiedOn = DateTimeOffset.UtcNow;
                message.ModifiedById = c.User.Id;
                foreach (var recipient in message.RecipientsDto ?? new List<RecipientsDto>())
                {
                    recipient.RecipientId = Guid.NewGuid();
                    recipient.MessageId = message.MessageId;
                    recipient.OrgId = Store.OrgId;
                    recipient.UserName = c.Store.NameOf(recipient.UserId);
                }
                c.Store.Messages.Add(message);
                return message;
            });

            MapRest(api, "PUT", "/collaborate/{messageId:guid}", c =>
            {
                var message = c.Store.Messages.FirstOrDefault(m => m.MessageId == Guid.Parse(c.Route("messageId")));
                if (message == null) return NotFound("The message");
                var body = c.Body<CollaborationMessagesDto>();
                message.Message = body.Message;
                message.RecipientsDto = body.RecipientsDto ?? message.RecipientsDto;
                message.IsDraftMessage = body.IsDraftMessage;
                message.ModifiedOn = DateTimeOffset.UtcNow;
                message.ModifiedById = c.User.Id;
                return message;
            });

            // The item picker's models (ReqTicketItemListingPage): search, CategoryId and dataType.
            MapRest(api, "GET", "/Models/Summaries", c =>
            {
                var typeLetters = new Dictionary<string, string> { { "Tools", "T" }, { "QuantityItems", "Q" }, { "Materials", "M" }, { "Kits", "K" } };
                var dataType = c.Query("dataType");
                var categoryId = c.QueryGuid("CategoryId");
                return Store.Page(c.Store.Models
                    .Where(m => categoryId == null || m.CategoryId == categoryId)
                    .Where(m => dataType == null || !typeLetters.ContainsKey(dataType) || m.ItemType == typeLetters[dataType])
                    .Where(m => Call.Matches(c.Query("search"), m.Description, m.Number, m.Model, m.Manufacturer))
                    .OrderBy(m => m.Description)
                    .Select(m => new ItemSummaryMiniDto
                    {
                        Id = m.Id ?? Guid.Empty, Category = m.Category, Line1 = m.Description, MasterNumber = m.Number,
                        Line2 = string.Join(", ", new[] { m.Manufacturer, m.Model }.Where(s => !string.IsNullOrEmpty(s)))
                    }), c.QueryInt("page", 1), c.QueryInt("pageSize", 25));
            });

            // The scan box: a code that is an item's barcode or number gives that item's model with
            // the item (a unique item by its own row); otherwise models whose number matches.
            MapRest(api, "POST", "/ScanBox/Models", c =>
            {
                var body = c.Body<JObject>() ?? new JObject();
                var text = ((string)body["SearchText"])?.Trim();
                var includeItems = (bool?)body["IncludeItemScan"] ?? false;
                if (string.IsNullOrEmpty(text)) return new List<object>();
                var items = includeItems
                    ? c.Store.Items.Where(i => string.Equals(i.Barcode, text, StringComparison.OrdinalIgnoreCase) || string.Equals(i.Number, text, StringComparison.OrdinalIgnoreCase)).ToList()
                    : new List<Item>();
                if (items.Count > 0)
                    return items.GroupBy(i => i.ItemType == "T" || i.ItemType == "K" ? i.Id : i.ModelId)
                        .Select(g => ScanModel(c.Store, c.Store.Model(g.First().ModelId), g.First())).ToList();
                return c.Store.Models.Where(m => string.Equals(m.Number, text, StringComparison.OrdinalIgnoreCase))
                    .Select(m => ScanModel(c.Store, m, null)).ToList();
            });
        }

        /// <summary>A model as the scan box answers it (ModelItemModel), with the scanned item when one was.</summary>
        static object ScanModel(Store store, ModelDto m, Item item) => new
        {
            m.Id, m.Number, m.DescriptionId, m.Description, m.CategoryId, m.Category, ItemType = m.ItemType, m.Model,
            m.ManufacturerId, m.Manufacturer, m.ReplacementCost, m.TrackingMethod, OrgId = Store.OrgId,
            ItemId = item?.Id, ItemNumber = item?.Number, ItemBarcode = item?.Barcode
        };

        /// <summary>
        /// Writes a saved body over the header and lines, keeping the server's id and number, and
        /// its status when the body's is none the lists know (an edited request sends "Requested").
        /// </summary>
        static object Save(Store store, Requisition requisition, RequisitionSaveDto body)
        {
            if (body == null) return Error(400, "The requisition is missing.");
            var h = requisition.Header;
            h.DeliverToEntityId = body.DeliverToEntityId;
            h.DeliverToEntityName = body.DeliverToEntityId.HasValue ? store.NameOf(body.DeliverToEntityId.Value) ?? body.DeliverToEntityName : null;
            h.DeliverFromEntityId = body.DeliverFromEntityId;
            h.DeliverFromEntityName = body.DeliverFromEntityId.HasValue ? store.NameOf(body.DeliverFromEntityId.Value) ?? body.DeliverFromEntityName : null;
            h.CostCenterId = body.CostCenterId;
            h.CostCenterName = body.CostCenterName;
            h.CostCodeId = body.CostCodeId;
            h.CostCodeName = body.CostCodeName;
            h.DueBy = body.DueBy;
            h.Note = body.Note;
            h.Status = StatusOrder.Contains(body.Status) ? body.Status : h.Status ?? "Draft";
            if (body.Items != null)
            {
                requisition.Items = body.Items.Select(i =>
                {
                    var model = i.ModelId.HasValue ? store.Model(i.ModelId.Value) : null;
                    i.Id ??= Guid.NewGuid().ToString();
                    i.RequisitionId = h.Id;
                    i.OrgId = Store.OrgId;
                    i.ItemType ??= model?.ItemType;
                    i.DescriptionId ??= model?.DescriptionId;
                    i.Description ??= model?.Description;
                    i.Model ??= model?.Model;
                    i.Manufacturer ??= model?.Manufacturer;
                    return i;
                }).ToList();
            }
            return h;
        }
    }
}
