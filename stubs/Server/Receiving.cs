// Part of the stand-in server (stubs/Server) for the app's two back-ends: purchase orders and
// receipts as ReceivingService calls them (mobile REST `purchaseorders/...` and `Receipts/...`).
// Receiving items on a receipt adds to the order line's received quantity and puts the items in
// stock at the order's destination: a unique tool as a new item, a material or quantity item on the
// destination's row of its model.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Mobile.Shared.Dto.Receipts;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using static Stubs.Server.StubServer;

namespace Stubs.Server
{
    public class PurchaseOrderRow
    {
        public Guid Id { get; set; }
        public string Number { get; set; }
        public byte StatusId { get; set; } = 1;
        public string Vendor { get; set; }
        public Guid DestinationId { get; set; }
        public Guid OrderedById { get; set; }
        public DateTimeOffset OrderDate { get; set; }
        public string Notes { get; set; }
        public List<PurchaseOrderLineRow> Lines { get; } = new List<PurchaseOrderLineRow>();
    }

    public class PurchaseOrderLineRow
    {
        public Guid Id { get; set; }
        public Guid ModelId { get; set; }
        public string Sku { get; set; }
        public int Ordered { get; set; }
        public int Received { get; set; }
        public int Cancelled { get; set; }
        public int Remaining => Math.Max(Ordered - Cancelled - Received, 0);
    }

    /// <summary>A receipt header: the items received on it, its note, signature and attachments.</summary>
    public class ReceiptRow
    {
        public Guid Id { get; set; }
        public Guid PurchaseOrderId { get; set; }
        public string Note { get; set; }
        public byte[] Signature { get; set; }
        public List<byte[]> Attachments { get; } = new List<byte[]>();
        public List<ReceiptItemDto> Items { get; } = new List<ReceiptItemDto>();
    }

    public partial class Store
    {
        public static readonly Guid OpenOrderId = Id(11, 1);
        public static readonly Guid GrinderLineId = Id(12, 1);
        public static readonly Guid ZipTiesLineId = Id(12, 2);

        public List<PurchaseOrderRow> PurchaseOrders { get; } = new List<PurchaseOrderRow>
        {
            new PurchaseOrderRow
            {
                Id = OpenOrderId, Number = "PO-5001", Vendor = "Acme Supply", DestinationId = MainWarehouseId,
                OrderedById = DemoUserId, OrderDate = DateTimeOffset.UtcNow.AddDays(-7), Notes = "Deliver to dock 2",
                Lines =
                {
                    new PurchaseOrderLineRow { Id = GrinderLineId, ModelId = Id(4, 2), Sku = "AC-AG115", Ordered = 2 },
                    new PurchaseOrderLineRow { Id = ZipTiesLineId, ModelId = Id(4, 5), Sku = "FX-ZT100", Ordered = 40 }
                }
            },
            new PurchaseOrderRow
            {
                Id = Id(11, 2), Number = "PO-4990", StatusId = 2, Vendor = "Fastex", DestinationId = YardStockId,
                OrderedById = DemoUserId, OrderDate = DateTimeOffset.UtcNow.AddDays(-40),
                Lines = { new PurchaseOrderLineRow { Id = Id(12, 3), ModelId = Id(4, 3), Sku = "CB-SL8", Ordered = 1, Received = 1 } }
            }
        };

        public List<ReceiptRow> Receipts { get; } = new List<ReceiptRow>();
    }

    public static class Receiving
    {
        public static void Map(IEndpointRouteBuilder api)
        {
            MapRest(api, "POST", "/purchaseorders/search", c =>
            {
                var request = c.Body<PurchaseOrderSearchRequest>() ?? new PurchaseOrderSearchRequest();
                return Store.Page(c.Store.PurchaseOrders
                        .Where(po => request.StatusId == null || po.StatusId == request.StatusId)
                        .Where(po => Call.Matches(request.SearchText, po.Number, po.Vendor, c.Store.NameOf(po.DestinationId)))
                        .OrderByDescending(po => po.OrderDate)
                        .Select(po => new PurchaseOrderSummaryDto
                        {
                            Id = po.Id, Number = po.Number, StatusId = po.StatusId, Vendor = po.Vendor,
                            ShipTo = c.Store.NameOf(po.DestinationId), ShipToNumber = c.Store.Entity(po.DestinationId)?.Number
                        }),
                    request.Page ?? 1, request.PageSize ?? 25);
            });

            // Line status 1 lists the lines with something left to receive, 2 those with nothing
            // left; no status lists all.
            MapRest(api, "POST", "/purchaseOrders/{id:guid}/search", c => Order(c, po =>
            {
                var request = c.Body<POLineSearchRequestDto>() ?? new POLineSearchRequestDto();
                var lines = po.Lines
                    .Where(l => request.StatusId == null || (request.StatusId == 1) == (l.Remaining > 0))
                    .Select(l => LineDto(c.Store, po, l))
                    .Where(l => Call.Matches(request.SearchText, l.ModelDescription, l.ModelNumber, l.Model, l.Manufacturer, l.SKU))
                    .ToList();
                return Store.Page(lines, request.Page ?? 1, request.PageSize ?? Math.Max(lines.Count, 1));
            }));

            MapRest(api, "GET", "/PurchaseOrders/{id:guid}", c => Order(c, po =>
            {
                var destination = c.Store.Location(po.DestinationId);
                return new PurchaseOrderHeaderModelDto
                {
                    PurchaseOrderId = po.Id, StatusId = po.StatusId, PONumber = po.Number, OrderDate = po.OrderDate,
                    OrderedById = po.OrderedById, OrderedBy = c.Store.NameOf(po.OrderedById), VendorName = po.Vendor,
                    DestinationEntityId = po.DestinationId, DestinationEntityNumber = destination?.Number,
                    DestinationEntityName = destination?.Description, DestinationEntityCity = destination?.City,
                    ExpectedDeliveryDate = po.OrderDate.AddDays(14), Notes = po.Notes
                };
            }));

            // The items a receipt of qty on the line would make: one per unique tool, numbered
            // after the model's items, or one row of qty for a material or quantity item.
            MapRest(api, "GET", "/Receipts/PurchaseOrder/{id:guid}/Line/{line:guid}/New/{qty:int}", c => Line(c, (po, line) =>
            {
                var qty = int.Parse(c.Route("qty"));
                var model = c.Store.Model(line.ModelId);
                var proposed = new List<ReceiptItemDto>();
                if (model.ItemType == "T")
                {
                    var numbers = c.Store.Items.Where(i => i.ModelId == line.ModelId).Select(i => i.Number).ToList();
                    var prefix = numbers.Select(n => n.Contains('-') ? n.Substring(0, n.LastIndexOf('-')) : null).FirstOrDefault(p => p != null) ?? model.Number;
                    for (var n = 1; n <= qty; n++)
                        proposed.Add(NewItem(po, line, model, $"{prefix}-{numbers.Count + n:D3}", 1));
                }
                else
                {
                    proposed.Add(NewItem(po, line, model, c.Store.Items.FirstOrDefault(i => i.ModelId == line.ModelId)?.Number ?? model.Number, qty));
                }
                return Store.Page(proposed, c.QueryInt("page", 1), c.QueryInt("pageSize", 25));
            }));

            MapRest(api, "GET", "/Receipts/PurchaseOrder/{id:guid}/Line/{line:guid}/Existing", c => Line(c, (po, line) =>
                Store.Page(Received(c.Store, line.Id), c.QueryInt("page", 1), c.QueryInt("pageSize", 25))));

            MapRest(api, "POST", "/Receipts/SearchReceiptItems", c =>
            {
                var request = c.Body<ReceiptLineSearchRequest>() ?? new ReceiptLineSearchRequest();
                return Store.Page(Received(c.Store, request.PurchaseOrderLineId)
                        .Where(i => Call.Matches(request.SearchText, i.ItemNumber, i.ItemDescription, i.Barcode, i.SerialNumber)),
                    request.Page ?? 1, request.PageSize ?? 25);
            });

            MapRest(api, "POST", "/Receipts/Header/{id:guid}", c => NewHeader(c, null));
            MapRest(api, "POST", "/Receipts/Header/{id:guid}/Note/{note}", c => NewHeader(c, c.Route("note")));

            MapRest(api, "POST", "/Receipts/SaveNote", c =>
            {
                var request = c.Body<ReceiptHeaderNote>() ?? new ReceiptHeaderNote();
                var receipt = c.Store.Receipts.FirstOrDefault(r => r.Id == request.ReceiptId);
                if (receipt == null) return NotFound("The receipt");
                receipt.Note = request.Note;
                return "";
            });

            MapRest(api, "GET", "/Receipts/GetReceiptId/{id:guid}", c =>
                c.Store.Receipts.LastOrDefault(r => r.PurchaseOrderId == Guid.Parse(c.Route("id")))?.Id ?? Guid.Empty);

            // Every receipt here was made through this API.
            MapRest(api, "GET", "/Receipts/WasReceivedByOldDesktop/{line:guid}", c => false);

            // New items (no receipt item id) are received on the receipt; items already received
            // take the numbers, barcode and serial number given.
            MapRest(api, "POST", "/Receipts/UpdateLines/{id:guid}", c =>
            {
                var receipt = c.Store.Receipts.FirstOrDefault(r => r.Id == Guid.Parse(c.Route("id")));
                if (receipt == null) return NotFound("The receipt");
                var order = c.Store.PurchaseOrders.First(po => po.Id == receipt.PurchaseOrderId);
                foreach (var dto in c.Body<List<ReceiptItemDto>>() ?? new List<ReceiptItemDto>())
                {
                    if (dto.ReceiptItemId == null)
                        Receive(c.Store, order, receipt, dto);
                    else
                        Update(c.Store, dto);
                }
                return "";
            });

            MapRest(api, "POST", "/Receipts/SaveSignature/{id:guid}", c =>
            {
                var receipt = c.Store.Receipts.FirstOrDefault(r => r.Id == Guid.Parse(c.Route("id")));
                if (receipt == null) return NotFound("The receipt");
                receipt.Signature = FileOf(c.Http);
                return "";
            });

            MapRest(api, "POST", "/Receipts/Attachment/{id:guid}/Existing/{receipt:guid}", c =>
            {
                var receipt = c.Store.Receipts.FirstOrDefault(r => r.Id == Guid.Parse(c.Route("receipt")));
                if (receipt == null) return NotFound("The receipt");
                receipt.Attachments.Add(FileOf(c.Http));
                return new DefaultResponseDto { Id = receipt.Id };
            });
        }

        static object Order(Call c, Func<PurchaseOrderRow, object> then)
        {
            var order = c.Store.PurchaseOrders.FirstOrDefault(po => po.Id == Guid.Parse(c.Route("id")));
            return order == null ? NotFound("The purchase order") : then(order);
        }

        static object Line(Call c, Func<PurchaseOrderRow, PurchaseOrderLineRow, object> then) => Order(c, po =>
        {
            var line = po.Lines.FirstOrDefault(l => l.Id == Guid.Parse(c.Route("line")));
            return line == null ? NotFound("The purchase order line") : then(po, line);
        });

        static object NewHeader(Call c, string note) => Order(c, po =>
        {
            var receipt = new ReceiptRow { Id = Guid.NewGuid(), PurchaseOrderId = po.Id, Note = note };
            c.Store.Receipts.Add(receipt);
            return receipt.Id;
        });

        static PurchaseOrderLineModelDto LineDto(Store store, PurchaseOrderRow po, PurchaseOrderLineRow l)
        {
            var model = store.Model(l.ModelId);
            return new PurchaseOrderLineModelDto
            {
                PurchaseOrderId = po.Id, LineId = l.Id, ModelId = l.ModelId, ItemType = model?.ItemType,
                ModelNumber = model?.Number, ModelDescription = model?.Description, Model = model?.Model,
                Manufacturer = model?.Manufacturer, SKU = l.Sku, QuantityOrdered = l.Ordered,
                QuantityReceived = l.Received, QuantityCancelled = l.Cancelled
            };
        }

        static ReceiptItemDto NewItem(PurchaseOrderRow po, PurchaseOrderLineRow line, GARMEVIO.Mobile.Shared.Dto.ModelDto model, string number, int quantity) =>
            new ReceiptItemDto
            {
                PurchaseOrderId = po.Id, PurchaseOrderLineId = line.Id, ItemType = model.ItemType,
                ItemNumber = number, ItemDescription = model.Description, QuantityReceived = quantity
            };

        static IEnumerable<ReceiptItemDto> Received(Store store, Guid lineId) =>
            store.Receipts.SelectMany(r => r.Items).Where(i => i.PurchaseOrderLineId == lineId);

        static void Receive(Store store, PurchaseOrderRow order, ReceiptRow receipt, ReceiptItemDto dto)
        {
            var line = order.Lines.First(l => l.Id == dto.PurchaseOrderLineId);
            var model = store.Model(line.ModelId);
            Item item;
            if (model.ItemType == "T")
            {
                item = new Item
                {
                    Id = Guid.NewGuid(), ModelId = line.ModelId, ItemType = "T", Number = dto.ItemNumber, Barcode = dto.Barcode,
                    AssignedToId = order.DestinationId, Quantity = 1, StatusCodeId = Store.Id(5, 1)
                };
                store.Items.Add(item);
            }
            else
            {
                item = store.Items.FirstOrDefault(i => i.ModelId == line.ModelId && i.AssignedToId == order.DestinationId);
                if (item == null)
                {
                    var other = store.Items.FirstOrDefault(i => i.ModelId == line.ModelId);
                    item = new Item
                    {
                        Id = Guid.NewGuid(), ModelId = line.ModelId, ItemType = model.ItemType, Number = dto.ItemNumber,
                        Barcode = other?.Barcode, AssignedToId = order.DestinationId, Quantity = 0, StatusCodeId = Store.Id(5, 1)
                    };
                    store.Items.Add(item);
                }
                item.Quantity += dto.QuantityReceived;
            }
            line.Received += dto.QuantityReceived;
            dto.ReceiptItemId = Guid.NewGuid();
            dto.ItemId = item.Id;
            receipt.Items.Add(dto);
            if (order.Lines.All(l => l.Remaining == 0)) order.StatusId = 2;
        }

        static void Update(Store store, ReceiptItemDto dto)
        {
            var received = store.Receipts.SelectMany(r => r.Items).FirstOrDefault(i => i.ReceiptItemId == dto.ReceiptItemId);
            if (received == null) return;
            received.ItemNumber = dto.ItemNumber;
            received.Barcode = dto.Barcode;
            received.SerialNumber = dto.SerialNumber;
            var item = store.Items.FirstOrDefault(i => i.Id == received.ItemId);
            if (item != null && item.ItemType == "T")
            {
                item.Number = dto.ItemNumber;
                item.Barcode = dto.Barcode;
            }
        }

        /// <summary>The file of a multipart form (the signature or photo the app sends).</summary>
        static byte[] FileOf(HttpContext http)
        {
            var file = http.Request.HasFormContentType ? http.Request.ReadFormAsync().GetAwaiter().GetResult().Files.FirstOrDefault() : null;
            if (file == null) return Array.Empty<byte>();
            using var memory = new MemoryStream();
            file.CopyTo(memory);
            return memory.ToArray();
        }
    }
}
