// Part of the stand-in server (stubs/Server) for the app's two back-ends: submitting a move ticket
// (MoveService, `POST Move`) and a transfer (TransferService: the transfer ticket, a picked pick
// ticket and express check in / check out, `POST Transfer` with the request and the signature in
// one multipart form), the items an express check-in takes (`Item/Item/GetItemsById`) and the
// certifications an employee lacks for a transfer's models (CertificationService,
// `certification/missing`). Each line changes who holds the item, so later look-ups show it with
// the new holder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Mobile.Shared.Model;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json;
using static Stubs.Server.StubServer;

namespace Stubs.Server
{
    /// <summary>A submitted transfer as the server keeps it, with the signature sent.</summary>
    public class TransferRecord
    {
        public Guid Id { get; set; }
        public Guid UserId { get; set; }
        public TransferRequestDto Request { get; set; }
        public byte[] Signature { get; set; }
    }

    public partial class Store
    {
        public List<MoveRequestDto> Moves { get; } = new List<MoveRequestDto>();
        public List<TransferRecord> Transfers { get; } = new List<TransferRecord>();
        /// <summary>The certifications models require and employees hold; none are seeded.</summary>
        public List<(Guid ModelId, string Certification)> RequiredCertifications { get; } = new List<(Guid, string)>();
        public List<(Guid EmployeeId, string Certification)> HeldCertifications { get; } = new List<(Guid, string)>();

        /// <summary>
        /// Moves a line from fromId to toId: a unique item or kit (by ItemId) changes holder, a kit
        /// with the items it holds; a quantity row (by InvKeyHash, its row id as "N", or by ItemId as
        /// a row id or a model id held by fromId) gives its quantity to the row of the same model
        /// held by toId, made when there is none.
        /// </summary>
        public string MoveLine(Guid fromId, Guid toId, Guid? itemId, string invKeyHash, int quantity)
        {
            var row = invKeyHash != null
                ? Items.FirstOrDefault(i => i.InvKeyHash == invKeyHash)
                : Items.FirstOrDefault(i => i.Id == itemId)
                  ?? Items.FirstOrDefault(i => i.ModelId == itemId && i.AssignedToId == fromId);
            if (row == null) return "An item on the ticket was not found.";
            if (!row.IsTransferable) return $"Item {row.Number} can not be transferred.";

            if (row.ItemType == "T" || row.ItemType == "K")
            {
                foreach (var item in Items.Where(i => i.Id == row.Id || i.KitId == row.Id))
                    item.AssignedToId = toId;
                return null;
            }

            if (quantity <= 0 || quantity > row.Quantity) return $"Only {row.Quantity} of {row.Number} can be moved.";
            row.Quantity -= quantity;
            var target = Items.FirstOrDefault(i => i.ModelId == row.ModelId && i.AssignedToId == toId && i.StatusCodeId == row.StatusCodeId);
            if (target == null)
            {
                target = new Item
                {
                    Id = Guid.NewGuid(), Number = row.Number, Barcode = row.Barcode, ModelId = row.ModelId, ItemType = row.ItemType,
                    Quantity = 0, AssignedToId = toId, StatusCodeId = row.StatusCodeId, IsTransferable = row.IsTransferable
                };
                Items.Add(target);
            }
            target.Quantity += quantity;
            return null;
        }

        /// <summary>
        /// The lines, all or none: a failing line leaves every item where it was. An item moved
        /// without its kit leaves the kit.
        /// </summary>
        public string MoveLines(Guid fromId, Guid toId, IEnumerable<(Guid? ItemId, string InvKeyHash, int Quantity)> lines)
        {
            if (Entity(toId) == null) return "The destination was not found.";
            var before = Items.Select(i => (i, i.AssignedToId, i.Quantity)).ToList();
            var count = Items.Count;
            foreach (var line in lines)
            {
                var error = MoveLine(fromId, toId, line.ItemId, line.InvKeyHash, line.Quantity);
                if (error == null) continue;
                foreach (var (item, holder, quantity) in before) { item.AssignedToId = holder; item.Quantity = quantity; }
                Items.RemoveRange(count, Items.Count - count);
                return error;
            }
            foreach (var (item, holder, _) in before)
                if (item.KitId != null && item.AssignedToId != holder && Items.First(k => k.Id == item.KitId).AssignedToId != item.AssignedToId)
                    item.KitId = null;
            return null;
        }
    }

    public static class Transfers
    {
        public static void Map(IEndpointRouteBuilder api)
        {
            MapRest(api, "POST", "/Move", c =>
            {
                var request = c.Body<MoveRequestDto>();
                var error = c.Store.MoveLines(request.FromId, request.ToId,
                    (request.Lines ?? new List<MoveRequestLineDto>()).Select(l => (l.ItemId, l.InvKeyHash, l.Quantity)));
                if (error != null) return Error(400, error);
                c.Store.Moves.Add(request);
                return new MoveResponseDto { Id = request.RecordId ?? Guid.NewGuid(), FromId = request.FromId, ToId = request.ToId };
            });

            // The items an express check-in takes from the employee, named by a comma-separated
            // list of their ids.
            MapRest(api, "POST", "/Item/Item/GetItemsById", c =>
            {
                var ids = (c.Body<string>() ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(Guid.Parse).ToList();
                return c.Store.Items.Where(i => ids.Contains(i.Id)).Select(i => ItemDetail(c.Store, i)).ToList();
            });

            // One message per model of the request whose certifications the employee does not all hold.
            MapRest(api, "POST", "/certification/missing", c =>
            {
                var request = c.Body<MissingCertificationRequestDto>();
                return c.Store.RequiredCertifications
                    .Where(r => request.ModelIds?.Contains(r.ModelId) == true && !c.Store.HeldCertifications.Contains((request.EmployeeId, r.Certification)))
                    .GroupBy(r => r.ModelId)
                    .Select(g => new MissingCertificationDto
                    {
                        ModelId = g.Key,
                        Message = $"{c.Store.NameOf(request.EmployeeId)} is not certified for {c.Store.Model(g.Key)?.Description}: {string.Join(", ", g.Select(r => r.Certification))}."
                    }).ToList();
            });

            MapRest(api, "POST", "/Transfer", c =>
            {
                var form = c.Http.Request.ReadFormAsync().GetAwaiter().GetResult();
                var request = JsonConvert.DeserializeObject<TransferRequestDto>(form["request"].ToString());
                var error = c.Store.MoveLines(request.FromId, request.ToId,
                    (request.Lines ?? new List<TransferRequestLineDto>()).Select(l => (l.ItemId, l.InvKeyHash, l.Quantity)));
                if (error != null) return Error(400, error);

                byte[] signature = null;
                var file = form.Files["file"];
                if (file != null)
                {
                    using var stream = new MemoryStream();
                    file.CopyTo(stream);
                    signature = stream.ToArray();
                }
                var record = new TransferRecord { Id = request.RecordId ?? Guid.NewGuid(), UserId = c.User.Id, Request = request, Signature = signature };
                c.Store.Transfers.Add(record);
                c.Store.MarkPickedLinesTransferred(request);
                return new TransferResponseDto { Id = record.Id, FromId = request.FromId, ToId = request.ToId };
            });
        }

        static UniqueItemDto ItemDetail(Store store, Item item)
        {
            var model = store.Model(item.ModelId);
            return new UniqueItemDto
            {
                Id = item.Id, OrgId = Store.OrgId, Number = item.Number, Barcode = item.Barcode, ItemType = item.ItemType,
                ModelId = item.ModelId, ModelName = model?.Model, ModelDescription = model?.Description, DescriptionId = model?.DescriptionId,
                ManufacturerName = model?.Manufacturer, CategoryId = model?.CategoryId, CategoryName = model?.Category,
                InvKeyHash = item.InvKeyHash, StatusCodeId = item.StatusCodeId, Quantity = item.Quantity,
                IsTransferable = item.IsTransferable, AssignedToId = item.AssignedToId, AssignedToName = store.NameOf(item.AssignedToId),
                Links = new Dictionary<string, Link>()
            };
        }
    }
}
