// Part of the stand-in server (stubs/Server) for the app's two back-ends: returns, over the core RPC
// ReturnsService that the app's ReturnsService calls (drafts, created and submitted returns), and
// the two ItemsService look-ups a return's lines go through (GetByMasterId, GetItem). A submitted
// return moves its items to the location it returns to, and is then listed as submitted.
using System;
using System.Collections.Generic;
using System.Linq;
using GARMEVIO.Returns.Contracts;
using GARMEVIO.Stock.Contracts;
using Microsoft.AspNetCore.Routing;
using static Stubs.Server.StubServer;

namespace Stubs.Server
{
    /// <summary>A return: from a location (LocationId) to a stockpoint, with item id and quantity lines.</summary>
    public class ReturnTicket
    {
        public Guid Id { get; set; }
        public int Number { get; set; }
        public Guid UserId { get; set; }
        public Guid LocationId { get; set; }
        public Guid? ReturnToId { get; set; }
        public DateTimeOffset? DueDate { get; set; }
        public bool IsDraft { get; set; }
        public bool Submitted { get; set; }
        public List<ReturnItemIdQuantity> Lines { get; set; } = new List<ReturnItemIdQuantity>();
    }

    public partial class Store
    {
        public List<ReturnTicket> Returns { get; } = new List<ReturnTicket>();

        public ReturnTicket FindReturn(Guid id) => Returns.FirstOrDefault(r => r.Id == id) ?? throw new InvalidOperationException("The return was not found.");
    }

    public static class Returns
    {
        const string Service = "ReturnsService";

        public static void Map(IEndpointRouteBuilder api)
        {
            // isDraft true lists drafts, false the submitted returns; status is not told apart.
            MapRpc(api, Service, "GetReturns", c =>
            {
                var isDraft = c.Arg<bool>("isDraft");
                return c.Store.Returns.Where(r => isDraft ? r.IsDraft && !r.Submitted : r.Submitted)
                    .OrderByDescending(r => r.Number).Select(r => View(c.Store, r)).ToList();
            });

            MapRpc(api, Service, "GetReturn", c => View(c.Store, c.Store.FindReturn(c.Arg<Guid>("returnTicketId"))));

            MapRpc(api, Service, "LoadDrafts", c =>
            {
                var id = c.Arg<Guid?>("returnTicketId");
                var userId = c.Arg<Guid?>("userId");
                var locationId = c.Arg<Guid?>("locationId");
                return c.Store.Returns.Where(r => r.IsDraft && !r.Submitted && (id == null || r.Id == id)
                        && (userId == null || r.UserId == userId) && (locationId == null || r.LocationId == locationId))
                    .Select(r => View(c.Store, r)).ToList();
            });

            MapRpc(api, Service, "CreateReturn", c =>
            {
                var ticket = new ReturnTicket
                {
                    Id = Guid.NewGuid(),
                    Number = c.Store.Returns.Select(r => r.Number).DefaultIfEmpty(0).Max() + 1,
                    UserId = c.User.Id,
                    LocationId = c.Arg<Guid>("locationId"),
                    ReturnToId = c.Arg<Guid?>("returnToId"),
                    DueDate = c.Arg<DateTimeOffset?>("dueDate"),
                    IsDraft = c.Arg<bool>("isDraft")
                };
                Upsert(ticket, c.Arg<List<ReturnItemIdQuantity>>("items"));
                c.Store.Returns.Add(ticket);
                return ticket.Id;
            });

            // The app sends every line of the ticket on each save: a line already on it takes the
            // quantity sent.
            MapRpc(api, Service, "AddItemsToReturn", c =>
            {
                Upsert(c.Store.FindReturn(c.Arg<Guid>("returnTicketId")), c.Arg<List<ReturnItemIdQuantity>>("items"));
                return null;
            });

            MapRpc(api, Service, "RemoveItemsFromReturn", c =>
            {
                var ids = c.Arg<List<Guid>>("itemIds") ?? new List<Guid>();
                c.Store.FindReturn(c.Arg<Guid>("returnTicketId")).Lines.RemoveAll(l => ids.Contains(l.ItemId));
                return null;
            });

            MapRpc(api, Service, "UpdateReturnHeader", c =>
            {
                var ticket = c.Store.FindReturn(c.Arg<Guid>("returnTicketId"));
                ticket.LocationId = c.Arg<Guid>("returnFromId");
                ticket.ReturnToId = c.Arg<Guid>("returnToId");
                ticket.DueDate = c.Arg<DateTimeOffset?>("dueDate");
                return null;
            });

            // Each line's item (or that many of a quantity item's stock at the return's from-location,
            // whichever of its model's rows the line names) goes to the return's location. A return
            // that would move nothing (a quantity item not held at its from-location, or a
            // from-location that is the location returned to) moves nothing and answers no id.
            MapRpc(api, Service, "SubmitReturn", c =>
            {
                var ticket = c.Store.FindReturn(c.Arg<Guid>("returnTicketId"));
                ticket.ReturnToId = c.Arg<Guid?>("returnToId") ?? ticket.ReturnToId;
                ticket.DueDate = c.Arg<DateTimeOffset?>("dueDate") ?? ticket.DueDate;
                if (ticket.ReturnToId == null) throw new InvalidOperationException("The return has no location to return to.");
                var to = ticket.ReturnToId.Value;
                var lines = ticket.Lines.Select(line =>
                {
                    var item = c.Store.Items.FirstOrDefault(i => i.Id == line.ItemId)
                        ?? throw new InvalidOperationException("An item on the return was not found.");
                    return (line, item: item.ItemType == "T" || item.ItemType == "K" ? item
                        : c.Store.Items.FirstOrDefault(i => i.ModelId == item.ModelId && i.AssignedToId == ticket.LocationId && i.Quantity > 0));
                }).ToList();
                if (ticket.LocationId == to || lines.Any(l => l.item == null)) return Guid.Empty;
                foreach (var (line, item) in lines)
                {
                    if (item.ItemType == "T" || item.ItemType == "K" || line.Quantity >= item.Quantity)
                    {
                        var held = c.Store.Items.FirstOrDefault(i => i != item && i.ModelId == item.ModelId && i.AssignedToId == to && i.ItemType != "T" && i.ItemType != "K");
                        if (held != null) { held.Quantity += item.Quantity; c.Store.Items.Remove(item); }
                        else item.AssignedToId = to;
                        continue;
                    }
                    item.Quantity -= line.Quantity;
                    var row = c.Store.Items.FirstOrDefault(i => i.ModelId == item.ModelId && i.AssignedToId == to);
                    if (row != null) row.Quantity += line.Quantity;
                    else c.Store.Items.Add(new Item
                    {
                        Id = Guid.NewGuid(), ModelId = item.ModelId, ItemType = item.ItemType, Number = item.Number, Barcode = item.Barcode,
                        AssignedToId = to, Quantity = line.Quantity, StatusCodeId = item.StatusCodeId
                    });
                }
                ticket.IsDraft = false;
                ticket.Submitted = true;
                return ticket.Id;
            });

            MapRpc(api, Service, "DeleteReturn", c =>
            {
                c.Store.Returns.Remove(c.Store.FindReturn(c.Arg<Guid>("returnTicketId")));
                return null;
            });

            // The items of a model (masterId is the model's id).
            MapRpc(api, "ItemsService", "GetByMasterId", c =>
                c.Store.Items.Where(i => i.ModelId == c.Arg<Guid>("masterId")).Select(i => new ItemDto { Id = i.Id, Number = i.Number }).ToList());

            MapRpc(api, "ItemsService", "GetItem", c =>
                c.Store.Items.Where(i => i.Id == c.Arg<Guid>("itemId")).Select(i => new ItemDto { Id = i.Id, Number = i.Number }).FirstOrDefault());
        }

        static void Upsert(ReturnTicket ticket, List<ReturnItemIdQuantity> items)
        {
            foreach (var item in items ?? new List<ReturnItemIdQuantity>())
            {
                var line = ticket.Lines.FirstOrDefault(l => l.ItemId == item.ItemId);
                if (line != null) line.Quantity = item.Quantity;
                else ticket.Lines.Add(new ReturnItemIdQuantity { ItemId = item.ItemId, Quantity = item.Quantity });
            }
        }

        static ReturnTicketViewDto View(Store store, ReturnTicket r) => new ReturnTicketViewDto
        {
            Id = r.Id,
            Number = r.Number,
            UserId = r.UserId,
            LocationId = r.LocationId,
            Location = store.NameOf(r.LocationId),
            ReturnToId = r.ReturnToId,
            ReturnTo = r.ReturnToId.HasValue ? store.NameOf(r.ReturnToId.Value) : null,
            DueDate = r.DueDate,
            Items = r.Lines.Select(l =>
            {
                var item = store.Items.FirstOrDefault(i => i.Id == l.ItemId);
                var model = item == null ? null : store.Model(item.ModelId);
                return new ReturnTicketLineDto { ItemId = l.ItemId, ModelId = item?.ModelId ?? Guid.Empty, Description = model?.Description, Quantity = l.Quantity };
            }).ToList()
        };
    }
}
