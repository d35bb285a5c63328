/*
 * Declares generic list lookups keyed by ListTypes: one key/value item by id, a filtered key/value
 * list, full or lite DataTables of items, the visible item ids for a stockpoint, and Begin calls
 * for longer visibility work. Each blocking method has a Task-returning twin with identical
 * parameters. ListTypes, declared below, is also used by IListVisibilityService.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Dto;

namespace GARMEVIO.Lists.Contracts
{
    public interface IListsService
    {
        KeyValue GetKvpById(GARMEVIO.Users.Client.Principal p, Guid id, ListTypes type);

        Task<KeyValue> GetKvpByIdAsync(GARMEVIO.Users.Client.Principal p, Guid id, ListTypes type);

        /// <summary>
        /// Besides the query text and ListTypes, the call takes a required stockpoint id and an
        /// InputSource, so callers state whether the query came from a scanner or a user.
        /// </summary>
        List<KeyValue> GetKVPList(GARMEVIO.Users.Client.Principal p, string query, ListTypes type, Guid stockpointId, InputSource inputSource);

        Task<List<KeyValue>> GetKVPListAsync(GARMEVIO.Users.Client.Principal p, string query, ListTypes type, Guid stockpointId, InputSource inputSource);

        /// <summary>
        /// The stockpoint, inactive and deleted filters are all nullable, so a caller may leave any
        /// of the three without a value; the result is a DataTable rather than dtos.
        /// </summary>
        DataTable GetListItems(GARMEVIO.Users.Client.Principal p, ListTypes type, Guid? listVisStockpointId, bool? inactive, bool? deleted);

        Task<DataTable> GetListItemsAsync(GARMEVIO.Users.Client.Principal p, ListTypes type, Guid? listVisStockpointId, bool? inactive, bool? deleted);

        /// <summary>
        /// Takes the same parameters and returns the same type as GetListItems.
        /// </summary>
        DataTable GetListLiteItems(GARMEVIO.Users.Client.Principal p, ListTypes type, Guid? listVisStockpointId, bool? inactive, bool? deleted);

        Task<DataTable> GetListLiteItemsAsync(GARMEVIO.Users.Client.Principal p, ListTypes type, Guid? listVisStockpointId, bool? inactive, bool? deleted);

        /// <summary>
        /// Returns a Guid rather than the items, as do BeginGetUpdateVisibilityItemCounts and
        /// BeginSetGlobalListVisibility; GetVisibleItemIdsForStockpoint, by contrast, returns its
        /// ids directly.
        /// </summary>
        Guid BeginGetListItemsAndVisibility(GARMEVIO.Users.Client.Principal p, Guid? stockpointId, ListTypes type);

        Task<Guid> BeginGetListItemsAndVisibilityAsync(GARMEVIO.Users.Client.Principal p, Guid? stockpointId, ListTypes type);

        List<Guid> GetVisibleItemIdsForStockpoint(GARMEVIO.Users.Client.Principal p, Guid? stockpointId, ListTypes type);

        Task<List<Guid>> GetVisibleItemIdsForStockpointAsync(GARMEVIO.Users.Client.Principal p, Guid? stockpointId, ListTypes type);

        Guid BeginGetUpdateVisibilityItemCounts(GARMEVIO.Users.Client.Principal p, ModifyVisibilityDto updates);

        Task<Guid> BeginGetUpdateVisibilityItemCountsAsync(GARMEVIO.Users.Client.Principal p, ModifyVisibilityDto updates);

        Guid BeginSetGlobalListVisibility(GARMEVIO.Users.Client.Principal p, ModifyVisibilityDto updates);

        Task<Guid> BeginSetGlobalListVisibilityAsync(GARMEVIO.Users.Client.Principal p, ModifyVisibilityDto updates);
    }

    /// <summary>
    /// The values are implicit, so None is 0, Scanner is 1 and User is 2; inserting a member above
    /// User shifts each later number.
    /// </summary>
    public enum InputSource
    {
        None,
        Scanner,
        User
    }

    /// <summary>
    /// Every member has an explicit value, so the numbers stay fixed if lines are reordered, and
    /// the values 0 through 64 each appear once. Casts to and from int rely on these values, so
    /// changing one changes what an existing number maps to.
    /// </summary>
    public enum ListTypes
    {
        None = 0,
        Certification = 1,
        Class = 2,
        CostCenter = 3,
        CostCode = 4,
        DescriptionTools = 5,
        DescriptionMaterials = 6,
        Employee = 7,
        EmployeeLogin = 8,
        Locations = 9,
        Entities = 10,
        Stockpoints = 11,
        CategoryTools = 12,
        CategoryMaterial = 13,
        Manufacturer = 14,
        StatusCode = 15,
        Uom = 16,
        Vendor = 17,
        TransferrableEntities = 18,
        PermittedStockpoints = 19,
        DescriptionTemplates = 20,
        DescriptionCalibrationTasks = 21,
        DescriptionInspectionTasks = 22,
        DescriptionServiceTasks = 23,
        DescriptionServiceRequests = 24,
        DescriptionCharges = 25,
        CategoryTemplates = 26,
        Contractors = 27,
        Customers = 28,
        Departments = 29,
        CycleCounts = 30,
        EmployeeTypes = 31,
        ShippingMethods = 32,
        ServiceClasses = 33,
        EntitiesLite = 34,
        CostCentersLite = 35,
        CostCodesLite = 36,
        TransferrableEmployees = 37,
        TransferrableLocations = 38,
        TransferrableStockLocations = 39,
        RetirementTypes = 40,
        Jobs = 41,
        /// <summary>
        /// Declared out of numeric order: 58 sits between Jobs at 41 and CategoryAll at 42, so the
        /// declaration order doesn't match sorting by value.
        /// </summary>
        UniqueToolsItemNumbers = 58,
        CategoryAll = 42,
        EmployeesAll = 43,
        EmployeesActive = 44,
        EmployeesInactive = 45,
        LocationsAll = 46,
        LocationsActive = 47,
        LocationsInactive = 48,
        CostCentersAll = 49,
        CostCentersActive = 50,
        CostCentersInactive = 51,
        CostCodesAll = 52,
        CostCodesActive = 53,
        CostCodesInactive = 54,
        TasksCategories = 55,
        TasksPriorities = 56,
        TasksStatuses = 57,
        JobsLocations = 59,
        WorkflowTrigger = 60,
        NonStockLocations = 61,
        Employee_List = 62, User = 63, Users = 64
    }
}
