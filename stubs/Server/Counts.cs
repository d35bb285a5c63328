// Part of the stand-in server (stubs/Server) for the app's two back-ends: count and verify tickets
// as TicketService, SearchService (a ticket's own Suggest) and KitService call them (mobile REST
// `CountTickets...` and the core RPC CountInvService and KitsService). A ticket lists what its
// entity holds, one summary per item row (its hash is the row's id); count lines added to a
// summary make its counted amount, and Verified marks it done.
using System;
using System.Collections.Generic;
using System.Linq;
using GARMEVIO.Count.Contracts;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Mobile.Shared.Model;
using GARMEVIO.Stock.Contracts;
using Microsoft.AspNetCore.Routing;
using static Stubs.Server.StubServer;
using CountTicketDto = GARMEVIO.Mobile.Shared.Dto.CountTicketDto;

namespace Stubs.Server
{
    public class CountTicketRow
    {
        public Guid Id { get; set; }
        public string Number { get; set; }
        public Guid EntityId { get; set; }
        public string Summary { get; set; }
        public bool Open { get; set; } = true;
        public DateTime CreatedOn { get; set; }
        public List<CountSummaryRow> Summaries { get; } = new List<CountSummaryRow>();
    }

    /// <summary>One item row on a ticket: what is expected and the lines counted against it.</summary>
    public class CountSummaryRow
    {
        public string Hash { get; set; }
        public Guid ItemId { get; set; }
        public int Expected { get; set; }
        public bool Verified { get; set; }
        public DateTime? VerifiedDate { get; set; }
        public string VerifiedBy { get; set; }
        public string Note { get; set; }
        public List<CountTicketItemLineSummaryDto> Lines { get; } = new List<CountTicketItemLineSummaryDto>();
        public int Counted => Lines.Sum(l => l.Count);
    }

    public partial class Store
    {
        public List<CountTicketRow> CountTickets { get; } = new List<CountTicketRow>();
    }

    public static class Counts
    {
        public static void Map(IEndpointRouteBuilder api)
        {
            // Prepopulate=true fills the ticket with what the entity holds (verify tickets and
            // counts of a location); a manual count ticket starts empty.
            MapRest(api, "POST", "/CountTickets", c =>
            {
                var request = c.Body<CreateCountTicketRequestDto>() ?? new CreateCountTicketRequestDto();
                if (c.Store.Entity(request.EntityId) == null) return NotFound("The entity");
                var ticket = new CountTicketRow
                {
                    Id = Guid.NewGuid(),
                    Number = "CT-" + (1001 + c.Store.CountTickets.Count),
                    EntityId = request.EntityId,
                    Summary = request.Summary,
                    CreatedOn = DateTime.UtcNow
                };
                if (c.QueryBool("Prepopulate") ?? false)
                    foreach (var item in c.Store.Items.Where(i => i.AssignedToId == request.EntityId))
                        ticket.Summaries.Add(new CountSummaryRow { Hash = item.InvKeyHash, ItemId = item.Id, Expected = item.Quantity });
                c.Store.CountTickets.Add(ticket);
                return TicketDto(c.Store, ticket);
            });

            MapRest(api, "GET", "/CountTickets", c =>
            {
                var open = c.QueryBool("Open");
                return Store.Page(c.Store.CountTickets.Where(t => open == null || t.Open == open)
                        .OrderByDescending(t => t.CreatedOn).Select(t => TicketDto(c.Store, t)),
                    c.QueryInt("page", 1), c.QueryInt("pageSize", 25));
            });

            MapRest(api, "GET", "/CountTickets/{id:guid}/CountSummaries", c => Ticket(c, t =>
                Store.Page(t.Summaries.Select(s => SummaryDto(c.Store, t, s)), c.QueryInt("page", 1), c.QueryInt("pageSize", 25))));

            MapRest(api, "GET", "/CountTickets/{id:guid}/CountSummaries/{hash}", c => Summary(c, (t, s) => SummaryDto(c.Store, t, s)));

            // Unverifies: the summary's lines and its verified mark go; the item stays expected.
            MapRest(api, "DELETE", "/CountTickets/{id:guid}/CountSummaries/{hash}", c => Summary(c, (t, s) =>
            {
                s.Lines.Clear();
                s.Verified = false;
                s.VerifiedDate = null;
                s.VerifiedBy = null;
                return new DefaultResponseDto();
            }));

            // A count line. Without a hash the line goes to the summary of the item (a unique item
            // by its id, a quantity item by its model, the ticket entity's row first), which is put
            // on the ticket with nothing expected when it is not there yet.
            MapRest(api, "POST", "/CountTickets/{id:guid}/LineItems", c => Ticket(c, t =>
            {
                var request = c.Body<CountTicketItemDto>() ?? new CountTicketItemDto();
                var summary = t.Summaries.FirstOrDefault(s => s.Hash == request.InventoryKeyHash);
                if (summary == null)
                {
                    var item = c.Store.Items.FirstOrDefault(i => i.Id == request.Id)
                               ?? c.Store.Items.Where(i => i.ModelId == request.Id).OrderBy(i => i.AssignedToId == t.EntityId ? 0 : 1).FirstOrDefault();
                    if (item == null) return NotFound("The item");
                    summary = t.Summaries.FirstOrDefault(s => s.ItemId == item.Id);
                    if (summary == null)
                        t.Summaries.Add(summary = new CountSummaryRow { Hash = item.InvKeyHash, ItemId = item.Id });
                }
                var line = new CountTicketItemLineSummaryDto
                {
                    Id = Guid.NewGuid(),
                    Count = request.Count,
                    Note = request.Note,
                    CountedOn = DateTimeOffset.UtcNow,
                    CountedById = c.User.Id,
                    CountedBy = c.Store.NameOf(c.User.Id)
                };
                summary.Lines.Add(line);
                return LineDto(c.Store, t, summary, line);
            }));

            MapRest(api, "GET", "/CountTickets/{id:guid}/LineItems/{lineId:guid}", c => Line(c, (t, s, l) => LineDto(c.Store, t, s, l)));

            MapRest(api, "PUT", "/CountTickets/{id:guid}/LineItems/{lineId:guid}", c => Line(c, (t, s, l) =>
            {
                var request = c.Body<CountTicketItemDto>() ?? new CountTicketItemDto();
                l.Count = request.Count;
                l.Note = request.Note;
                return LineDto(c.Store, t, s, l);
            }));

            MapRest(api, "DELETE", "/CountTickets/{id:guid}/LineItems/{lineId:guid}", c => Line(c, (t, s, l) =>
            {
                s.Lines.Remove(l);
                return new DefaultResponseDto { Id = l.Id };
            }));

            // Marks the summary verified (counted) or not; answers its last line, or an empty line
            // when nothing was counted.
            MapRest(api, "PUT", "/CountTickets/{id:guid}/Verified/{hash}", c => Summary(c, (t, s) =>
            {
                s.Verified = (c.Body<MarkVerifyTicketItemRequestDto>() ?? new MarkVerifyTicketItemRequestDto()).IsVerified;
                s.VerifiedDate = s.Verified ? DateTime.UtcNow : (DateTime?)null;
                s.VerifiedBy = s.Verified ? c.Store.NameOf(c.User.Id) : null;
                return LineDto(c.Store, t, s, s.Lines.LastOrDefault() ?? new CountTicketItemLineSummaryDto());
            }));

            // Scanned codes looked up for a count ticket: the items with that barcode or number, the
            // ticket entity's rows first.
            MapRest(api, "POST", "/CountTickets/{id:guid}/Suggest", c => Ticket(c, t =>
            {
                var codes = (c.Body<SuggestBarcodeRequestDto>() ?? new SuggestBarcodeRequestDto()).Barcodes ?? new List<string>();
                var items = c.Store.Items.Where(i => codes.Any(code => Same(code, i.Barcode) || Same(code, i.Number)))
                    .OrderBy(i => i.AssignedToId == t.EntityId ? 0 : 1);
                // Type is the item type's name (UniqueItem, QuantityItem...), which the scan
                // callers read with ToItemType.
                var suggestions = Lookups.ItemSuggestions(c.Store, items).ToList();
                suggestions.ForEach(s => s.Type = s.ItemTypeName);
                return Store.Page(suggestions, c.QueryInt("page", 1), c.QueryInt("pageSize", 25));
            }));

            MapRpc(api, "CountInvService", "GetTicket", c =>
            {
                var ticket = c.Store.CountTickets.FirstOrDefault(t => t.Id == c.Arg<Guid>("countTicketId"));
                return ticket == null ? null : new CountTicket { CountLocationId = ticket.EntityId };
            });

            // The items in the kit, each with its own holder and inventory key.
            MapRpc(api, "KitsService", "GetKitContents", c =>
            {
                var kit = c.Store.Items.FirstOrDefault(i => i.Id == c.Arg<Guid>("kitId"));
                return c.Store.Items.Where(i => kit != null && i.KitId == kit.Id).Select(i =>
                {
                    var view = Tracking.View(c.Store, i);
                    view.kitId = kit.Id;
                    view.kitNumber = kit.Number;
                    view.assetHash = i.InvKeyHash;
                    return view;
                }).ToList();
            });
        }

        static bool Same(string a, string b) => !string.IsNullOrEmpty(a) && string.Equals(a.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

        static object Ticket(Call c, Func<CountTicketRow, object> then)
        {
            var ticket = c.Store.CountTickets.FirstOrDefault(t => t.Id == Guid.Parse(c.Route("id")));
            return ticket == null ? NotFound("The count ticket") : then(ticket);
        }

        static object Summary(Call c, Func<CountTicketRow, CountSummaryRow, object> then) => Ticket(c, t =>
        {
            var summary = t.Summaries.FirstOrDefault(s => s.Hash == c.Route("hash"));
            return summary == null ? NotFound("The ticket item") : then(t, summary);
        });

        static object Line(Call c, Func<CountTicketRow, CountSummaryRow, CountTicketItemLineSummaryDto, object> then) => Ticket(c, t =>
        {
            var lineId = Guid.Parse(c.Route("lineId"));
            var summary = t.Summaries.FirstOrDefault(s => s.Lines.Any(l => l.Id == lineId));
            return summary == null ? NotFound("The count line") : then(t, summary, summary.Lines.First(l => l.Id == lineId));
        });

        static CountTicketDto TicketDto(Store store, CountTicketRow t)
        {
            var location = store.Location(t.EntityId);
            return new CountTicketDto
            {
                Id = t.Id,
                EntityId = t.EntityId,
                Entity = store.NameOf(t.EntityId),
                Summary = t.Summary,
                Number = t.Number,
                OrgId = Store.OrgId,
                CreatedOn = t.CreatedOn,
                StatusId = t.Open ? 1 : 2,
                StockpointId = location != null && location.IsStockpoint ? location.Id : Guid.Empty
            };
        }

        static CountTicketItemSummaryDto SummaryDto(Store store, CountTicketRow t, CountSummaryRow s)
        {
            var item = store.Items.First(i => i.Id == s.ItemId);
            var model = store.Model(item.ModelId);
            return new CountTicketItemSummaryDto
            {
                CountTicketId = t.Id,
                InventoryKeyHash = s.Hash,
                ItemId = item.ItemType == "T" || item.ItemType == "K" ? item.Id : item.ModelId,
                CurrentCount = s.Counted,
                ExpectedCount = s.Expected,
                ItemType = item.ItemType,
                Number = item.Number,
                Barcode = item.Barcode,
                ModelId = item.ModelId,
                Model = model?.Model,
                Category = model?.Category,
                ManufacturerName = model?.Manufacturer,
                Description = model?.Description,
                Owner = store.NameOf(item.AssignedToId),
                Note = s.Note,
                OrgId = Store.OrgId,
                Links = new Dictionary<string, Link>(),
                VerifiedDate = s.VerifiedDate,
                VerifiedBy = s.VerifiedBy,
                IsVerified = s.Verified,
                LineItems = s.Lines.Select(l => LineDto(store, t, s, l)).ToList()
            };
        }

        static CountTicketItemLineSummaryDto LineDto(Store store, CountTicketRow t, CountSummaryRow s, CountTicketItemLineSummaryDto l)
        {
            var item = store.Items.First(i => i.Id == s.ItemId);
            var model = store.Model(item.ModelId);
            l.CountTicketId = t.Id;
            l.ItemId = item.Id;
            l.ModelId = item.ModelId;
            l.Model = model?.Model;
            l.InventoryKeyHash = s.Hash;
            l.ItemType = item.ItemType;
            l.Number = item.Number;
            l.Barcode = item.Barcode;
            l.ManufacturerName = model?.Manufacturer;
            l.Description = model?.Description;
            l.Owner = store.NameOf(item.AssignedToId);
            return l;
        }
    }
}
