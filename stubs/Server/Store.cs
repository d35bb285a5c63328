// Part of the stand-in server (stubs/Server) for the app's two back-ends, the mobile REST API and
// the core RPC API: the in-memory data it serves, seeded at start. Routes read and change it under
// Lock; tests read Store.Current to see what the server now holds.
using System;
using System.Collections.Generic;
using System.Linq;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Mobile.Shared.Model;
using GARMEVIO.Orgs.Contracts;

namespace Stubs.Server
{
    /// <summary>A user who can sign in; Id is also the user's employee entity id.</summary>
    public class User
    {
        public Guid Id { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        /// <summary>The user's org signs in through an identity provider (single sign-on).</summary>
        public bool SignsInThroughIdentityProvider { get; set; }
        /// <summary>The stockpoint the user is assigned to (SelfDto.AssignedToId).</summary>
        public Guid AssignedToId { get; set; }
        /// <summary>Permission id to its view, edit and execute flags.</summary>
        public List<UserPermissionDto> Permissions { get; set; } = new List<UserPermissionDto>();
        public UserPreferencesDto Preferences { get; set; } = new UserPreferencesDto();
    }

    /// <summary>A session issued at sign-in; the token is what the app sends back.</summary>
    public class Session
    {
        public string Token { get; set; }
        public Guid SessionId { get; set; }
        public Guid UserId { get; set; }
        public int SourceId { get; set; }
        public double? TimeOffset { get; set; }
        public Guid PinnedLocationId { get; set; }
        public string DeviceId { get; set; }
        public DateTime CreatedOn { get; set; }
    }

    /// <summary>
    /// An item: a unique tool ("T") or kit ("K") is one row held by one entity; quantity tools
    /// ("Q") and materials ("M") have one row per holder with its quantity.
    /// </summary>
    public partial class Item
    {
        public Guid Id { get; set; }
        public string Number { get; set; }
        public string Barcode { get; set; }
        public Guid ModelId { get; set; }
        public string ItemType { get; set; }
        public int Quantity { get; set; } = 1;
        public Guid AssignedToId { get; set; }
        public Guid? StatusCodeId { get; set; }
        public bool IsTransferable { get; set; } = true;
    }

    public partial class Store
    {
        /// <summary>The data the running server serves; StubServer.Start seeds a fresh one.</summary>
        public static Store Current { get => _current ??= Seed(); internal set => _current = value; }
        static Store _current;

        public readonly object Lock = new object();

        public const string OrgId = "5e1d0a57-0000-4000-8000-000000000001";

        // Seeded ids, so tests and later routes can name them.
        public static readonly Guid MainWarehouseId = Id(2, 1);
        public static readonly Guid YardStockId = Id(2, 2);
        public static readonly Guid NorthJobId = Id(2, 3);
        public static readonly Guid SouthJobId = Id(2, 4);
        public static readonly Guid DemoUserId = Id(1, 1);
        public static readonly Guid AlexUserId = Id(1, 2);
        public static readonly Guid ViewerUserId = Id(1, 3);
        public static readonly Guid BeaEmployeeId = Id(1, 4);
        public static readonly Guid CarlEmployeeId = Id(1, 5);
        public static readonly Guid SamUserId = Id(1, 6);
        public static readonly Guid DrillKitId = Id(8, 10);

        public List<User> Users { get; } = new List<User>();
        public List<EmployeeDetailDto> Employees { get; } = new List<EmployeeDetailDto>();
        public List<LocationDetailDto> Locations { get; } = new List<LocationDetailDto>();
        public List<CategoryDto> Categories { get; } = new List<CategoryDto>();
        public List<ModelDto> Models { get; } = new List<ModelDto>();
        public List<Item> Items { get; } = new List<Item>();
        public List<StatusCodeDto> StatusCodes { get; } = new List<StatusCodeDto>();
        public List<CostCenterDto> CostCenters { get; } = new List<CostCenterDto>();
        public List<CostCodeDto> CostCodes { get; } = new List<CostCodeDto>();
        public Dictionary<string, Session> Sessions { get; } = new Dictionary<string, Session>();
        public OrgSettingDto OrgSettings { get; set; }

        /// <summary>Ids read as kind-number, e.g. Id(2, 1) = 00000002-0000-0000-0000-000000000001.</summary>
        public static Guid Id(int kind, int n) => new Guid($"{kind:D8}-0000-0000-0000-{n:D12}");

        // ---- look-ups used by the routes ----

        public User FindUser(string nameOrEmail) =>
            Users.FirstOrDefault(u => string.Equals(u.UserName, nameOrEmail?.Trim(), StringComparison.OrdinalIgnoreCase)
                                      || string.Equals(u.Email, nameOrEmail?.Trim(), StringComparison.OrdinalIgnoreCase));

        public User CheckCredentials(string nameOrEmail, string password)
        {
            var user = FindUser(nameOrEmail);
            return user != null && user.Password == password ? user : null;
        }

        public User UserOf(Session s) => s == null ? null : Users.FirstOrDefault(u => u.Id == s.UserId);

        public EmployeeDetailDto Employee(Guid id) => Employees.FirstOrDefault(e => e.Id == id);

        public LocationDetailDto Location(Guid id) => Locations.FirstOrDefault(l => l.Id == id);

        /// <summary>An employee or a location, as the entity searches list them.</summary>
        public IEnumerable<EntityDto> Entities() => Employees.Cast<EntityDto>().Concat(Locations);

        public EntityDto Entity(Guid id) => Entities().FirstOrDefault(e => e.Id == id);

        /// <summary>An employee reads "Last, First", a location its description.</summary>
        public string NameOf(Guid id)
        {
            var employee = Employee(id);
            if (employee != null) return employee.Description;
            return Location(id)?.Description;
        }

        public ModelDto Model(Guid id) => Models.FirstOrDefault(m => m.Id == id);

        public Session NewSession(User user, int sourceId, string deviceId)
        {
            var session = new Session
            {
                Token = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N"),
                SessionId = Guid.NewGuid(),
                UserId = user.Id,
                SourceId = sourceId,
                PinnedLocationId = user.AssignedToId,
                DeviceId = deviceId,
                CreatedOn = DateTime.UtcNow
            };
            Sessions[session.Token] = session;
            return session;
        }

        public Session SessionOf(string token) =>
            token != null && Sessions.TryGetValue(token.Trim(), out var s) ? s : null;

        public ItemSummaryDto Summary(Item item)
        {
            var model = Model(item.ModelId);
            var status = StatusCodes.FirstOrDefault(s => s.Id == item.StatusCodeId);
            return new ItemSummaryDto
            {
                Links = new Dictionary<string, Link>(),
                Id = item.Id,
                OrgId = OrgId,
                Number = item.Number,
                Barcode = item.Barcode,
                ModelId = item.ModelId,
                ModelName = model?.Model,
                ModelDescriptionId = model?.DescriptionId ?? Guid.Empty,
                ModelDescription = model?.Description,
                CategoryName = model?.Category,
                ItemType = item.ItemType,
                ManufacturerName = model?.Manufacturer,
                Quantity = item.Quantity,
                AssignedTo = NameOf(item.AssignedToId),
                AssignedToId = item.AssignedToId,
                Status = status?.Description,
                IsTransferable = item.IsTransferable
            };
        }

        public static PagedResultSet<T> Page<T>(IEnumerable<T> all, int page, int pageSize)
        {
            if (page < 1) page = 1;
            if (pageSize <= 0) pageSize = 25;
            var list = all.ToList();
            return new PagedResultSet<T>
            {
                Page = page,
                PageSize = pageSize,
                TotalRecordCount = list.Count,
                Results = list.Skip((page - 1) * pageSize).Take(pageSize).ToList()
            };
        }

        // ---- seed ----

        /// <summary>The permission ids the app maps onto its flags (UserService.SaveUserPermissions).</summary>
        static readonly (string Id, string Name)[] PermissionIds =
        {
            ("14c36fe6-98a7-48f4-ae85-86afed472032", "Move and transfer items"),
            ("087c5fe5-c0f4-4257-b0d2-d3547151c069", "Edit items"),
            ("d799c6be-9051-4118-9967-74cbbd357e07", "Count and verify tickets"),
            ("0ca7accf-f68b-480f-bda4-97f70de4d623", "Scan wireless tags"),
            ("627c9666-2f46-4ea6-9900-714ec5e9f4c6", "Add wireless tags"),
            ("25699a1d-8b4b-4558-9ab3-b3c5c8d37170", "Pick tickets"),
            ("211d87c0-bc4f-4ee1-a00e-5efbb9a7d7b6", "Requisitions"),
            ("2739073c-6bf4-4326-906e-589ac6f60074", "Browse purchase orders"),
            ("bded7d52-c3de-455b-8c1a-20214cc6e573", "Purchase order tickets"),
            ("ce012045-3ab8-4b61-bb86-16eaff592e62", "Receiving tickets"),
            ("6a024bc4-c247-4a5f-884c-a00f10e0c44b", "Service requests"),
            ("d1476113-4276-4e21-a88b-77f69a579cec", "Equipment usage logs"),
            ("68c9bea9-c1e8-4a9c-b093-01eb89df23f5", "Collaboration"),
            ("49106614-c585-482f-976c-419ff2883050", "Create tools and equipment"),
            ("f0fdcde6-c29d-4822-9b63-feb3451b4884", "Create materials and consumables"),
        };

        static List<UserPermissionDto> Permissions(bool edit) => PermissionIds.Select(p => new UserPermissionDto
        {
            OrgId = OrgId,
            Id = new Guid(p.Id),
            PermissionId = new Guid(p.Id),
            Permission = p.Name,
            Role = edit ? "Administrator" : "Viewer",
            CanView = true,
            CanAdd = edit,
            CanEdit = edit,
            CanDelete = edit,
            CanExecute = edit
        }).ToList();

        public static Store Seed()
        {
            var s = new Store();

            LocationDetailDto Loc(Guid id, string number, string description, bool stock, Guid stockpointId, string barcode) =>
                new LocationDetailDto
                {
                    Id = id, OrgId = OrgId, EntityType = "L", Number = number, Description = description,
                    IsStockpoint = stock, StockpointId = stockpointId, ParentId = stock ? (Guid?)null : stockpointId,
                    BarCode = barcode, IsVisible = true, Department = "Operations", City = "Springfield"
                };
            s.Locations.Add(Loc(MainWarehouseId, "WH-01", "Main Warehouse", true, MainWarehouseId, "L-WH01"));
            s.Locations.Add(Loc(YardStockId, "WH-02", "Yard Stock", true, YardStockId, "L-WH02"));
            s.Locations.Add(Loc(NorthJobId, "JOB-100", "North Job Site", false, MainWarehouseId, "L-JOB100"));
            s.Locations.Add(Loc(SouthJobId, "JOB-200", "South Job Site", false, MainWarehouseId, "L-JOB200"));

            EmployeeDetailDto Emp(Guid id, string number, string first, string last, string email, bool user) =>
                new EmployeeDetailDto
                {
                    Id = id, OrgId = OrgId, Number = number, FirstName = first, LastName = last, Email = email,
                    BarCode = "E-" + number, Barcode = "E-" + number, StockpointId = MainWarehouseId,
                    StockLocation = "Main Warehouse", Department = "Field Services", IsVisible = true,
                    IsTWUser = user, IsTwUser = user, IsTransferAllowed = true
                };
            s.Employees.Add(Emp(DemoUserId, "100", "Dana", "Demo", "demo@example.com", true));
            s.Employees.Add(Emp(AlexUserId, "101", "Alex", "Ames", "alex@example.com", true));
            s.Employees.Add(Emp(ViewerUserId, "102", "Vic", "Viewer", "viewer@example.com", true));
            s.Employees.Add(Emp(BeaEmployeeId, "103", "Bea", "Brown", "bea@example.com", false));
            s.Employees.Add(Emp(CarlEmployeeId, "104", "Carl", "Cole", null, false));

            s.Users.Add(new User { Id = DemoUserId, UserName = "demo", Email = "demo@example.com", Password = "demo123", AssignedToId = MainWarehouseId, Permissions = Permissions(true) });
            s.Users.Add(new User { Id = AlexUserId, UserName = "alex", Email = "alex@example.com", Password = "alex123", AssignedToId = YardStockId, Permissions = Permissions(true) });
            s.Users.Add(new User { Id = ViewerUserId, UserName = "viewer", Email = "viewer@example.com", Password = "viewer123", AssignedToId = MainWarehouseId, Permissions = Permissions(false) });
            s.Users.Add(new User { Id = SamUserId, UserName = "sam", Email = "sam@example.com", Password = "sam123", SignsInThroughIdentityProvider = true, AssignedToId = MainWarehouseId, Permissions = Permissions(true) });

            s.StatusCodes.Add(new StatusCodeDto { Id = Id(5, 1), Number = "AV", Description = "Available", IsTransferrable = true, Links = new Dictionary<string, Link>() });
            s.StatusCodes.Add(new StatusCodeDto { Id = Id(5, 2), Number = "NR", Description = "Needs Repair", IsTransferrable = true, NeedsService = true, Links = new Dictionary<string, Link>() });
            s.StatusCodes.Add(new StatusCodeDto { Id = Id(5, 3), Number = "LS", Description = "Lost", SendToLostAndFound = true, Links = new Dictionary<string, Link>() });
            s.StatusCodes.Add(new StatusCodeDto { Id = Id(5, 4), Number = "DS", Description = "Destroyed", Destroyed = true, Links = new Dictionary<string, Link>() });

            s.Categories.Add(new CategoryDto { Id = Id(3, 1), Number = "PWR", Description = "Power Tools", TypeId = "T" });
            s.Categories.Add(new CategoryDto { Id = Id(3, 2), Number = "ACC", Description = "Access Equipment", TypeId = "T" });
            s.Categories.Add(new CategoryDto { Id = Id(3, 3), Number = "CON", Description = "Consumables", TypeId = "M" });

            ModelDto Mod(int n, string type, int category, string number, string description, int maker, string manufacturer, string model) =>
                new ModelDto
                {
                    Id = Id(4, n), OrgId = OrgId, ItemType = type, Number = number, Description = description,
                    DescriptionId = Id(6, n), CategoryId = Id(3, category), Category = s.Categories.First(c => c.Id == Id(3, category)).Description,
                    Manufacturer = manufacturer, ManufacturerDescription = manufacturer, ManufacturerId = Id(7, maker),
                    Model = model, TrackingMethod = type == "T" ? "Barcode" : "Quantity", ReplacementCost = 100m,
                    Links = new Dictionary<string, Link>()
                };
            s.Models.Add(Mod(1, "T", 1, "M-DRL", "Hammer Drill", 1, "Acme", "HD-500"));
            s.Models.Add(Mod(2, "T", 1, "M-GRD", "Angle Grinder", 1, "Acme", "AG-115"));
            s.Models.Add(Mod(3, "Q", 2, "M-LAD", "Step Ladder 8ft", 2, "Climbco", "SL-8"));
            s.Models.Add(Mod(4, "M", 3, "M-GLS", "Safety Glasses", 3, "Guardwell", "SG-1"));
            s.Models.Add(Mod(5, "M", 3, "M-ZIP", "Zip Ties (100)", 4, "Fastex", "ZT-100"));
            s.Models.Add(Mod(6, "K", 1, "M-KIT", "Drill Kit", 1, "Acme", "DK-2"));

            Item SeedItem(int n, int model, string type, string number, string barcode, Guid holder, int quantity = 1) =>
                new Item { Id = Id(8, n), ModelId = Id(4, model), ItemType = type, Number = number, Barcode = barcode, AssignedToId = holder, Quantity = quantity, StatusCodeId = Id(5, 1) };
            s.Items.Add(SeedItem(1, 1, "T", "DRL-001", "100001", MainWarehouseId));
            s.Items.Add(SeedItem(2, 1, "T", "DRL-002", "100002", DemoUserId));
            s.Items.Add(SeedItem(3, 2, "T", "GRD-001", "100003", NorthJobId));
            s.Items.Add(SeedItem(4, 2, "T", "GRD-002", "100004", AlexUserId));
            s.Items.Last().Rfid = "E28011606000020A4B2C0D31";
            s.Items.Add(SeedItem(5, 3, "Q", "LAD", "200001", MainWarehouseId, 4));
            s.Items.Add(SeedItem(6, 3, "Q", "LAD", "200001", NorthJobId, 1));
            s.Items.Add(SeedItem(7, 4, "M", "GLS", "300001", MainWarehouseId, 50));
            s.Items.Add(SeedItem(8, 4, "M", "GLS", "300001", DemoUserId, 10));
            s.Items.Add(SeedItem(9, 5, "M", "ZIP", "300002", MainWarehouseId, 500));
            // The kit at the Main Warehouse holds the drill there (DRL-001).
            s.Items.Add(SeedItem(10, 6, "K", "KIT-001", "400001", MainWarehouseId));
            s.Items.First(i => i.Id == Id(8, 1)).KitId = DrillKitId;

            s.CostCenters.Add(new CostCenterDto { Id = Id(9, 1), OrgId = OrgId, Number = "CC-100", Description = "North Project", StockpointId = NorthJobId, HasCode = true, AllowSelectGlobalCostCodes = true });
            s.CostCenters.Add(new CostCenterDto { Id = Id(9, 2), OrgId = OrgId, Number = "CC-200", Description = "South Project", StockpointId = SouthJobId, HasCode = true });
            s.CostCodes.Add(new CostCodeDto { Id = Id(10, 1), OrgId = OrgId, Number = "100-01", Description = "Labour", CostCenterId = Id(9, 1) });
            s.CostCodes.Add(new CostCodeDto { Id = Id(10, 2), OrgId = OrgId, Number = "100-02", Description = "Equipment", CostCenterId = Id(9, 1) });
            s.CostCodes.Add(new CostCodeDto { Id = Id(10, 3), OrgId = OrgId, Number = "200-01", Description = "Labour", CostCenterId = Id(9, 2) });
            s.CostCodes.Add(new CostCodeDto { Id = Id(10, 4), OrgId = OrgId, Number = "GEN-01", Description = "General Overhead" });

            s.OrgSettings = new OrgSettingDto
            {
                OrgId = OrgId, CustomerName = "Demo Construction", ToolAgeYellowThresholdDays = 30, ToolAgeRedThresholdDays = 60,
                AllowNumberingDuplicates = NumberDuplicateSetting.Prevent, CreatedOn = DateTimeOffset.UtcNow, ModifiedOn = DateTimeOffset.UtcNow
            };
            return s;
        }
    }
}
