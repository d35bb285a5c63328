// Part of the stand-in server (stubs/Server) for the app's two back-ends: the wireless tag calls of
// the core RPC API (TrackingService tags, wireless scans and their history, BrowserService/Get and
// ModelsService/GetModels), as the wireless scan pages call them, over the org's tags and scan
// history kept here.
using System;
using System.Collections.Generic;
using System.Linq;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Tracking.Contracts;
using Microsoft.AspNetCore.Routing;
using static Stubs.Server.StubServer;

namespace Stubs.Server
{
    public partial class Store
    {
        /// <summary>The tag model of the seeded tags: the wireless library's Milwaukee Tool model (company identifier 0x0165).</summary>
        public static readonly Guid WirelessTagModelId = Id(20, 1);
        /// <summary>The seeded tag on DRL-001 (Main Warehouse) and the one on GRD-001 (North Job Site).</summary>
        public const string DrillTagUniqueId = "A1B2C3D4";
        public const string GrinderTagUniqueId = "A1B2C3D5";

        /// <summary>The org's wireless tags; a tag's ItemId links it to an item.</summary>
        public List<BleTagDto> BleTags { get; } = new List<BleTagDto>
        {
            Tag(Id(21, 1), DrillTagUniqueId, Id(8, 1)),
            Tag(Id(21, 2), GrinderTagUniqueId, Id(8, 3)),
        };

        /// <summary>Item scans (wireless scans of a location among them); one row an item a scan.</summary>
        public List<ItemTrackingHistory> ScanHistory { get; } = new List<ItemTrackingHistory>
        {
            new ItemTrackingHistory
            {
                ItemTrackingHistoryId = Id(22, 1), OrgId = OrgId, ItemId = Id(8, 3), SourceType = TrackingSourceType.MobileWirelessScan,
                CreatedOn = DateTimeOffset.UtcNow.AddDays(-1), ScannedOn = DateTimeOffset.UtcNow.AddDays(-1), FirstScannedOn = DateTimeOffset.UtcNow.AddDays(-1),
                ScanCount = 1, ScannedBy = DemoUserId, ScannedAt = NorthJobId, ScannedAtDescription = "North Job Site"
            }
        };

        static BleTagDto Tag(Guid id, string uniqueId, Guid? itemId) => new BleTagDto
        {
            BleTagId = id, OrgId = OrgId, UniqueId = uniqueId, TagModelId = WirelessTagModelId, ItemId = itemId,
            TagType = BleTagType.Asset, CreatedOn = DateTime.UtcNow, CreatedById = DemoUserId, ModifiedOn = DateTime.UtcNow, ModifiedById = DemoUserId
        };

        /// <summary>A live tag before a deleted one with the same key.</summary>
        public BleTagDto TagWhere(Func<BleTagDto, bool> fits) => BleTags.Where(fits).OrderBy(t => t.Deleted).FirstOrDefault();
    }

    public static class Tracking
    {
        /// <summary>
        /// BrowserView.itemTypeId as the app reads it (itemTypeId.ToString().ToItemType(), the app's
        /// ItemType numbers): material 1, unique tool 2, quantity tool 3, kit 4.
        /// </summary>
        static readonly Dictionary<string, byte> ItemTypeIds = new Dictionary<string, byte> { { "M", 1 }, { "T", 2 }, { "Q", 3 }, { "K", 4 } };

        public static void Map(IEndpointRouteBuilder api)
        {
            MapRpc(api, "TrackingService", "GetLinkedTagsByOrg", c => c.Store.BleTags.Where(t => t.ItemId != null && !t.Deleted).ToList());

            MapRpc(api, "TrackingService", "GetBleTagByUniqueId", c =>
            {
                var uniqueId = c.Arg<string>("uniqueId");
                return c.Store.TagWhere(t => string.Equals(t.UniqueId, uniqueId, StringComparison.OrdinalIgnoreCase));
            });

            MapRpc(api, "TrackingService", "GetBleTagByItem", c =>
            {
                var itemId = c.Arg<Guid>("itemId");
                return c.Store.TagWhere(t => t.ItemId == itemId);
            });

            // A tag is saved under its BleTagId; its item link changes only when setItemId is set.
            MapRpc(api, "TrackingService", "SaveBleTag", c =>
            {
                var tag = c.Arg<BleTagDto>("tag");
                var setItemId = c.Arg<bool>("setItemId");
                var saved = c.Store.BleTags.FirstOrDefault(t => t.BleTagId == tag.BleTagId);
                if (saved == null)
                {
                    tag.CreatedOn = DateTime.UtcNow;
                    tag.CreatedById = c.User.Id;
                    if (!setItemId) tag.ItemId = null;
                }
                else
                {
                    c.Store.BleTags.Remove(saved);
                    tag.CreatedOn = saved.CreatedOn;
                    tag.CreatedById = saved.CreatedById;
                    if (!setItemId) tag.ItemId = saved.ItemId;
                }
                tag.OrgId = Store.OrgId;
                tag.ModifiedOn = DateTime.UtcNow;
                tag.ModifiedById = c.User.Id;
                c.Store.BleTags.Add(tag);
                return null;
            });

            // One history row for each item found at the location; the tags' battery readings are kept.
            MapRpc(api, "TrackingService", "SaveMobileWirelessScan", c =>
            {
                var scannedAt = c.Arg<Guid>("scannedAt");
                var scannedOn = c.Arg<DateTimeOffset>("scannedOn");
                foreach (var itemId in c.Arg<List<Guid>>("itemIds") ?? new List<Guid>())
                {
                    c.Store.ScanHistory.Add(new ItemTrackingHistory
                    {
                        ItemTrackingHistoryId = Guid.NewGuid(), OrgId = Store.OrgId, ItemId = itemId, SourceType = TrackingSourceType.MobileWirelessScan,
                        CreatedOn = DateTimeOffset.UtcNow, ScannedOn = scannedOn, FirstScannedOn = scannedOn, ScanCount = 1,
                        ScannedBy = c.User.Id, ScannedAt = scannedAt, ScannedAtDescription = c.Store.NameOf(scannedAt)
                    });
                }
                foreach (var update in c.Arg<List<TagBatteryUpdate>>("updates") ?? new List<TagBatteryUpdate>())
                {
                    var tag = c.Store.BleTags.FirstOrDefault(t => t.BleTagId == update.BleTagId);
                    if (tag == null || update.Battery == null) continue;
                    tag.BatteryLevel = update.Battery.Level;
                    tag.Voltage = update.Battery.Voltage;
                    tag.LastScan = scannedOn;
                }
                return null;
            });

            // The signed-in user's scans of the named source types (TrackingSourceType names).
            MapRpc(api, "TrackingService", "GetAllItemScanHistoryByUserAndScanType", c =>
            {
                var types = c.Arg<List<string>>("scanTypes") ?? new List<string>();
                return c.Store.ScanHistory.Where(h => h.ScannedBy == c.User.Id && types.Contains(h.SourceType.ToString())).ToList();
            });

            // Items by the criteria the wireless pages send: ItemIds, AssignedToId, IsBleTaggedOnly.
            MapRpc(api, "BrowserService", "Get", c =>
            {
                var criteria = c.Arg<BrowserCriteria>("c") ?? new BrowserCriteria();
                var store = c.Store;
                return store.Items
                    .Where(i => criteria.ItemIds == null || criteria.ItemIds.Count == 0 || criteria.ItemIds.Contains(i.Id))
                    .Where(i => criteria.AssignedToId == null || i.AssignedToId == criteria.AssignedToId)
                    .Where(i => !criteria.IsBleTaggedOnly || store.BleTags.Any(t => t.ItemId == i.Id && !t.Deleted))
                    .Select(i => View(store, i))
                    .ToList();
            });

            // The client of this call sends no token.
            MapRpc(api, "ModelsService", "GetModels", c =>
            {
                var ids = c.Arg<List<Guid>>("modelIds") ?? new List<Guid>();
                var excludeDeleted = c.Arg<bool>("excludeDeleted");
                return c.Store.Models.Where(m => m.Id != null && ids.Contains(m.Id.Value) && (!excludeDeleted || !m.IsDeleted)).ToList();
            }, anonymous: true);
        }

        internal static BrowserView View(Store store, Item item)
        {
            var summary = store.Summary(item);
            var model = store.Model(item.ModelId);
            return new BrowserView
            {
                itemId = item.Id,
                assignedToId = item.AssignedToId,
                assignedTo = summary.AssignedTo,
                masterId = item.ModelId,
                masterNumber = model?.Number,
                model = model?.Model,
                description = model?.Description,
                descriptionId = model?.DescriptionId ?? Guid.Empty,
                manufacturer = model?.Manufacturer,
                manufacturerId = model?.ManufacturerId,
                category = model?.Category,
                masterCategoryId = model?.CategoryId ?? Guid.Empty,
                itemNumber = item.Number,
                barcode = item.Barcode,
                itemType = item.ItemType,
                itemTypeId = ItemTypeIds[item.ItemType],
                itemStatusId = item.StatusCodeId,
                itemStatus = summary.Status,
                quantity = item.Quantity,
                organizationId = Store.OrgId
            };
        }
    }
}
