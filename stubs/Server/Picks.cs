// Part of the stand-in server (stubs/Server) for the app's two back-ends: pick tickets as PickService
// calls them (`PickTickets...`): the tickets by status, the models to pick, the items picked for
// them, and the ticket's status. A transfer naming picked lines (Transfers.cs) marks them
// transferred.
using System;
using System.Collections.Generic;
using System.Linq;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Mobile.Shared.Model;
using Microsoft.AspNetCore.Routing;
using static Stubs.Server.StubServer;

namespace Stubs.Server
{
    /// <summary>A pick ticket: its header (Status "ReadyToPick", "InProgress" or "Complete") and lines.</summary>
    public class PickTicket
    {
        public PickTicketDto Header { get; set; }
        public List<PickLine> Lines { get; } = new List<PickLine>();
    }

    /// <summary>A model to pick, how many, and the items picked for it.</summary>
    public class PickLine
    {
        public Guid Id { get; set; }
        public Guid ModelId { get; set; }
        public int Quantity { get; set; }
        public string Bin { get; set; }
        public bool Picked { get; set; }
        public List<PickedLine> PickedLines { get; } = new List<PickedLine>();
    }

    public class PickedLine
    {
        public Guid Id { get; set; }
        public Guid ItemId { get; set; }
        public Guid? EntityId { get; set; }
        public int Quantity { get; set; }
        public bool IsTransferred { get; set; }
        public string TransferNumber { get; set; }
        public DateTime? TransferDate { get; set; }
    }

    public partial class Store
    {
        public static readonly Guid PickTicketId = Id(11, 1);
        public static readonly Guid CompletePickTicketId = Id(11, 2);

        public List<PickTicket> PickTickets { get; } = SeedPickTickets();

        static List<PickTicket> SeedPickTickets()
        {
            PickTicket Ticket(Guid id, int number, string status, Guid forId, string forName, int daysAgo) => new PickTicket
            {
                Header = new PickTicketDto
                {
                    Id = id, Number = number, Status = status, FromId = MainWarehouseId, From = "Main Warehouse", ForId = forId, For = forName,
                    RequestedById = DemoUserId, RequestedBy = "Demo, Dana", RequestDate = DateTime.Today.AddDays(-daysAgo),
                    DueDate = DateTime.Today.AddDays(7 - daysAgo), Note = "Pick for " + forName
                }
            };
            var open = Ticket(PickTicketId, 5001, "ReadyToPick", NorthJobId, "North Job Site", 1);
            open.Lines.Add(new PickLine { Id = Id(12, 1), ModelId = Id(4, 1), Quantity = 1, Bin = "A1" });
            open.Lines.Add(new PickLine { Id = Id(12, 2), ModelId = Id(4, 3), Quantity = 2, Bin = "B4" });
            var done = Ticket(CompletePickTicketId, 5000, "Complete", SouthJobId, "South Job Site", 10);
            done.Lines.Add(new PickLine { Id = Id(12, 3), ModelId = Id(4, 2), Quantity = 1, Bin = "A2", Picked = true });
            return new List<PickTicket> { open, done };
        }

        public PickTicket PickTicket(Guid id) => PickTickets.FirstOrDefault(t => t.Header.Id == id);

        /// <summary>The picked lines a transfer names are transferred with it.</summary>
        public void MarkPickedLinesTransferred(TransferRequestDto request)
        {
            foreach (var line in request.Lines ?? new List<TransferRequestLineDto>())
            {
                var picked = PickTickets.SelectMany(t => t.Lines).SelectMany(l => l.PickedLines).FirstOrDefault(p => p.Id == line.PickTicketPickedId);
                if (picked == null) continue;
                picked.IsTransferred = true;
                picked.TransferDate = DateTime.Now;
                picked.TransferNumber = "T-" + Transfers.Count;
            }
        }
    }

    public static class Picks
    {
        public static void Map(IEndpointRouteBuilder api)
        {
            MapRest(api, "GET", "/PickTickets", c =>
            {
                var status = c.Query("Status");
                var tickets = c.Store.PickTickets.Where(t => status == null || string.Equals(t.Header.Status, status, StringComparison.OrdinalIgnoreCase))
                    .Select(t => t.Header);
                tickets = (c.Query("OrderBy") ?? "").ToLowerInvariant() switch
                {
                    "sortbyrequestedfor" => tickets.OrderBy(t => t.For),
                    "sortbyrequestedby" => tickets.OrderBy(t => t.RequestedBy),
                    "requestdate" => tickets.OrderBy(t => t.RequestDate),
                    _ => tickets.OrderBy(t => t.DueDate)
                };
                return Paged(c, tickets);
            });

            MapRest(api, "GET", "/PickTickets/{id:guid}/topick", c =>
            {
                var ticket = Ticket(c);
                return ticket == null ? NotFound("The pick ticket") : Paged(c, ticket.Lines.Select(l => ToPick(c.Store, l)));
            });

            MapRest(api, "GET", "/PickTickets/{id:guid}/topick/{modelId:guid}", c =>
            {
                var modelId = Guid.Parse(c.Route("modelId"));
                var line = Ticket(c)?.Lines.FirstOrDefault(l => l.ModelId == modelId || l.Id == modelId);
                return line == null ? NotFound("The pick line") : ToPick(c.Store, line);
            });

            MapRest(api, "GET", "/PickTickets/{id:guid}/topick/{lineId:guid}/picked", c =>
            {
                var line = Line(c);
                return line == null ? NotFound("The pick line") : Paged(c, line.PickedLines.Select(p => Picked(c.Store, line, p)));
            });

            MapRest(api, "GET", "/PickTickets/{id:guid}/picked", c =>
            {
                var ticket = Ticket(c);
                return ticket == null ? NotFound("The pick ticket")
                    : Paged(c, ticket.Lines.SelectMany(l => l.PickedLines.Select(p => Picked(c.Store, l, p))));
            });

            // An item picked for a line; a unique item is picked once per ticket.
            MapRest(api, "POST", "/PickTickets/{id:guid}/ToPick/{lineId:guid}", c =>
            {
                var ticket = Ticket(c);
                var line = Line(c);
                if (line == null) return NotFound("The pick line");
                var request = c.Body<PickedItemRequestDto>();
                var item = c.Store.Items.FirstOrDefault(i => i.Id == request.ItemId);
                if (item == null) return NotFound("The item");
                if (item.ModelId != line.ModelId) return Error(400, "The item is not of the model to pick.");
                var unique = item.ItemType == "T" || item.ItemType == "K";
                if (unique && ticket.Lines.Any(l => l.PickedLines.Any(p => p.ItemId == item.Id)))
                    return Error(400, $"Item {item.Number} has already been picked.");
                line.PickedLines.Add(new PickedLine
                {
                    Id = Guid.NewGuid(), ItemId = item.Id, EntityId = request.EntityId ?? item.AssignedToId, Quantity = unique ? 1 : request.PickedQty
                });
                return Status(ticket);
            });

            MapRest(api, "POST", "/PickTickets/{id:guid}/ToPick/{lineId:guid}/setpicked", c =>
            {
                var line = Line(c);
                if (line == null) return NotFound("The pick line");
                line.Picked = c.QueryBool("picked") ?? c.Body<PickTicketModelStatusDto>()?.Picked ?? true;
                return Status(Ticket(c));
            });

            MapRest(api, "PUT", "/PickTickets/{id:guid}/ToPick/{lineId:guid}/picked/{pickedLineId:guid}", c =>
            {
                var picked = PickedLineOf(c);
                if (picked == null) return NotFound("The picked line");
                if (picked.IsTransferred) return Error(400, "The picked item has already been transferred.");
                picked.Quantity = c.Body<PickedItemUpdateDto>().PickedQty;
                return Status(Ticket(c));
            });

            MapRest(api, "DELETE", "/PickTickets/{id:guid}/ToPick/{lineId:guid}/picked/{pickedLineId:guid}", c =>
            {
                var picked = PickedLineOf(c);
                if (picked == null) return NotFound("The picked line");
                if (picked.IsTransferred) return Error(400, "The picked item has already been transferred.");
                Line(c).PickedLines.Remove(picked);
                return Status(Ticket(c));
            });

            MapRest(api, "POST", "/PickTickets/{id:guid}/status/{status}", c =>
            {
                var ticket = Ticket(c);
                if (ticket == null) return NotFound("The pick ticket");
                var status = new[] { "ReadyToPick", "InProgress", "Complete" }
                    .FirstOrDefault(s => string.Equals(s, c.Route("status"), StringComparison.OrdinalIgnoreCase));
                if (status == null) return Error(400, "Unknown status " + c.Route("status"));
                ticket.Header.Status = status;
                return new DefaultResponseDto { Id = ticket.Header.Id.Value };
            });
        }

        static object Paged<T>(Call c, IEnumerable<T> all) => Store.Page(all, c.QueryInt("page", 1), c.QueryInt("pageSize", 25));

        static PickTicket Ticket(Call c) => c.Store.PickTicket(Guid.Parse(c.Route("id")));

        static PickLine Line(Call c)
        {
            var lineId = Guid.Parse(c.Route("lineId"));
            return Ticket(c)?.Lines.FirstOrDefault(l => l.Id == lineId);
        }

        static PickedLine PickedLineOf(Call c)
        {
            var pickedLineId = Guid.Parse(c.Route("pickedLineId"));
            return Line(c)?.PickedLines.FirstOrDefault(p => p.Id == pickedLineId);
        }

        static PickTicketStatusDto Status(PickTicket ticket) =>
            new PickTicketStatusDto { PickTicketId = ticket.Header.Id.Value, Status = ticket.Header.Status };

        static PickModelDto ToPick(Store store, PickLine line)
        {
            var model = store.Model(line.ModelId);
            return new PickModelDto
            {
                ToPickLineId = line.Id, ModelId = line.ModelId, Description = model?.Description, Manufacturer = model?.Manufacturer,
                Model = model?.Model, ItemNumber = model?.Number, ItemType = model?.ItemType, Quantity = line.Quantity,
                PickedQuantity = line.PickedLines.Sum(p => p.Quantity), Picked = line.Picked, Bin = line.Bin, Category = model?.Category,
                Links = model?.Links ?? new Dictionary<string, Link>()
            };
        }

        static PickedItemDto Picked(Store store, PickLine line, PickedLine picked)
        {
            var model = store.Model(line.ModelId);
            var item = store.Items.FirstOrDefault(i => i.Id == picked.ItemId);
            return new PickedItemDto
            {
                ItemId = picked.ItemId, ToPickLineId = line.Id, PickedLineId = picked.Id, Description = model?.Description,
                Manufacturer = model?.Manufacturer, Model = model?.Model, ModelId = line.ModelId, ItemNumber = item?.Number,
                ItemType = item?.ItemType ?? model?.ItemType, Quantity = picked.Quantity, TransferNumber = picked.TransferNumber,
                TransferDate = picked.TransferDate, IsTransferred = picked.IsTransferred, Links = model?.Links ?? new Dictionary<string, Link>()
            };
        }
    }
}
