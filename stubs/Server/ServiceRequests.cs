// Part of the stand-in server (stubs/Server) for the app's two back-ends: service requests
// (RequestService: the user's requests by status, the services and priority levels to choose from,
// saving a request) and the equipment usage log (EquipmentUsageLogService: the user's usage list,
// saving an entry), over the seeded items and cost centers.
using System;
using System.Collections.Generic;
using System.Linq;
using GARMEVIO.Mobile.Shared.Dto.EquipmentUsageLog;
using GARMEVIO.Mobile.Shared.Dto.ServiceRequest;
using Microsoft.AspNetCore.Routing;
using static Stubs.Server.StubServer;

namespace Stubs.Server
{
    /// <summary>A service request as SaveServiceRequest posts it (the app's ServiceRequestModel).</summary>
    public class ServiceRequest
    {
        public Guid? ServiceRequestId { get; set; }
        public Guid? ItemId { get; set; }
        public Guid? RequestedById { get; set; }
        public Guid? DescriptionId { get; set; }
        public int PriorityLevelId { get; set; }
        public string Note { get; set; }
        public int StatusId { get; set; }
        public string Number { get; set; }
        public DateTime? CreatedOn { get; set; }
    }

    /// <summary>An equipment usage entry as SaveAndUpdate posts it (the app's EquipmentUsageLogModel).</summary>
    public class EquipmentUsage
    {
        public Guid RecordId { get; set; }
        public Guid ItemId { get; set; }
        public string ItemNumber { get; set; }
        public string Description { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public Guid CostCenter { get; set; }
        public Guid? CostCode { get; set; }
        public Guid? Operator { get; set; }
        public decimal HoursUsed { get; set; }
        public Guid? CreatedById { get; set; }
        public DateTime? CreatedOn { get; set; }
    }

    public partial class Store
    {
        /// <summary>Status ids of a service request: 3 pending (new requests), 4 in progress.</summary>
        public const int RequestPending = (int)GARMEVIO.Service.Contracts.ServiceRequestStatus.Pending, RequestInProgress = (int)GARMEVIO.Service.Contracts.ServiceRequestStatus.InProgress;

        /// <summary>The services a request may ask for: name to id.</summary>
        public List<(string Key, Guid Value)> ServiceDescriptions { get; } = new List<(string, Guid)>
        {
            ("Calibration", Id(11, 1)), ("Inspection", Id(11, 2)), ("Preventive Maintenance", Id(11, 3)), ("Repair", Id(11, 4))
        };

        public List<(byte PriorityLevelId, string Name)> PriorityLevels { get; } = new List<(byte, string)>
        {
            (1, "Low"), (2, "Medium"), (3, "High"), (4, "Critical")
        };

        public List<ServiceRequest> ServiceRequests { get; } = new List<ServiceRequest>
        {
            new ServiceRequest { ServiceRequestId = Id(12, 1), Number = "1001", StatusId = RequestPending, ItemId = Id(8, 2), RequestedById = DemoUserId, DescriptionId = Id(11, 4), PriorityLevelId = 3, CreatedOn = new DateTime(2026, 11, 2) },
            new ServiceRequest { ServiceRequestId = Id(12, 2), Number = "1002", StatusId = RequestInProgress, ItemId = Id(8, 3), RequestedById = DemoUserId, DescriptionId = Id(11, 1), PriorityLevelId = 2, CreatedOn = new DateTime(2026, 10, 20) }
        };

        public List<EquipmentUsage> EquipmentUsages { get; } = new List<EquipmentUsage>
        {
            new EquipmentUsage { RecordId = Id(13, 1), ItemId = Id(8, 1), ItemNumber = "DRL-001", Description = "Hammer Drill", CostCenter = Id(9, 1), Operator = DemoUserId,
                StartDate = new DateTime(2026, 11, 3, 8, 0, 0), EndDate = new DateTime(2026, 11, 3, 12, 0, 0), HoursUsed = 4m, CreatedById = DemoUserId, CreatedOn = new DateTime(2026, 11, 3) }
        };
    }

    public static class ServiceRequests
    {
        public static void Map(IEndpointRouteBuilder api)
        {
            // ---- service requests ----

            // The user's requests of the status asked for (none: every status), newest first.
            MapRest(api, "POST", "/servicerequests/search", c =>
            {
                var search = c.Body<ServiceRequestOrderSearchRequest>() ?? new ServiceRequestOrderSearchRequest();
                var store = c.Store;
                var rows = store.ServiceRequests
                    .Where(r => r.RequestedById == c.User.Id && (search.StatusId == null || r.StatusId == search.StatusId))
                    .OrderByDescending(r => r.CreatedOn)
                    .Select(r => new ServiceRequestSummaryDto
                    {
                        ServiceRequestId = r.ServiceRequestId.Value,
                        Number = int.Parse(r.Number),
                        StatusId = (byte)r.StatusId,
                        ItemId = r.ItemId.Value,
                        ItemDescription = ItemText(store, r.ItemId.Value),
                        CreatedOn = r.CreatedOn.Value,
                        Description = store.ServiceDescriptions.FirstOrDefault(d => d.Value == r.DescriptionId).Key
                    })
                    .Where(r => Call.Matches(search.SearchText, r.ItemDescription, r.Description, r.Number.ToString()));
                return Store.Page(rows, search.Page ?? 1, search.PageSize ?? 25);
            });

            MapRest(api, "GET", "/servicerequests/GetPriorityLevels", c =>
                c.Store.PriorityLevels.Select(p => new { p.PriorityLevelId, p.Name }).ToList());

            MapRest(api, "GET", "/servicerequests/GetRequestDescriptions", c =>
                Store.Page(c.Store.ServiceDescriptions.Select(d => new { d.Key, d.Value }), c.QueryInt("page", 1), c.QueryInt("pageSize", 25)));

            // A new request is pending, numbered after the last one and requested by the user.
            MapRest(api, "POST", "/servicerequests/SaveServiceRequest", c =>
            {
                var request = c.Body<ServiceRequest>();
                var store = c.Store;
                if (request?.ItemId == null || !store.Items.Any(i => i.Id == request.ItemId))
                    return Error(400, "The item was not found.");
                if (!store.ServiceDescriptions.Any(d => d.Value == request.DescriptionId))
                    return Error(400, "The service requested was not found.");
                if (!store.PriorityLevels.Any(p => p.PriorityLevelId == request.PriorityLevelId))
                    return Error(400, "The urgency was not found.");

                request.ServiceRequestId = Guid.NewGuid();
                request.Number = (store.ServiceRequests.Select(r => int.Parse(r.Number)).DefaultIfEmpty(1000).Max() + 1).ToString();
                request.StatusId = Store.RequestPending;
                request.RequestedById = c.User.Id;
                request.CreatedOn = DateTime.UtcNow;
                store.ServiceRequests.Add(request);
                return "success";
            });

            // ---- equipment usage log ----

            // The entries the user logged, newest first.
            MapRest(api, "GET", "/billinghourly/BillingHourlyUsageList", c =>
                Store.Page(c.Store.EquipmentUsages
                    .Where(u => u.CreatedById == c.User.Id)
                    .OrderByDescending(u => u.CreatedOn)
                    .Select(u => new EquipmentUsageLogSummaryDto
                    {
                        ItemNumber = u.ItemNumber,
                        Description = u.Description,
                        HoursUsed = u.HoursUsed,
                        HoursUsedDisplay = u.HoursUsed.ToString("0.00") + " hrs",
                        CreatedOn = u.CreatedOn
                    }), c.QueryInt("page", 1), c.QueryInt("pageSize", 25)));

            // An entry without a record id is added; one with an id replaces that entry.
            MapRest(api, "POST", "/billinghourly/SaveAndUpdate", c =>
            {
                var usage = c.Body<EquipmentUsage>();
                var store = c.Store;
                var item = usage == null ? null : store.Items.FirstOrDefault(i => i.Id == usage.ItemId);
                if (item == null)
                    return Error(400, "The item was not found.");
                if (!store.CostCenters.Any(cc => cc.Id == usage.CostCenter))
                    return Error(400, "The cost center was not found.");
                if (usage.EndDate < usage.StartDate)
                    return Error(400, "The end date is before the start date.");

                var existing = store.EquipmentUsages.FirstOrDefault(u => u.RecordId == usage.RecordId);
                if (existing != null)
                    store.EquipmentUsages.Remove(existing);
                else
                    usage.RecordId = Guid.NewGuid();
                usage.ItemNumber = item.Number;
                usage.Description = store.Model(item.ModelId)?.Description;
                usage.CreatedById = existing?.CreatedById ?? c.User.Id;
                usage.CreatedOn = existing?.CreatedOn ?? DateTime.UtcNow;
                store.EquipmentUsages.Add(usage);
                return "success";
            });
        }

        /// <summary>An item as a request row names it: its number and its model's description.</summary>
        static string ItemText(Store store, Guid itemId)
        {
            var item = store.Items.FirstOrDefault(i => i.Id == itemId);
            return item == null ? null : $"{item.Number} {store.Model(item.ModelId)?.Description}".Trim();
        }
    }
}
