/*
 * Enumerates the record kinds the import/export service works on. Each member has an explicit
 * value, so reordering members does not change their numbers.
 */
namespace GARMEVIO.ImportExport.Contracts
{
    public enum ImportExportObject
    {
        Categories = 0,
        Certifications = 1,
        Classes = 2,
        CostCenters = 3,
        Contractors = 4,
        Customers = 5,
        Departments = 6,
        Employees = 7,
        EmployeeTypes = 8,
        Locations = 9,
        Manufacturers = 10,
        Models = 11,
        ServiceClasses = 12,
        ShippingMethods = 13,
        StatusCodes = 14,
        StockLocationData = 15,
        UniqueTools = 16,
        UnitsOfMeasure = 17,
        Vendors = 18,
        CostCodes = 19,
        QuantityToolInventory = 20,
        MaterialInventory = 21,
        StockLocations = 22,
        ServiceHistory = 23,
        QuantityTools = 24,
        WorkOrders = 25,
        WorkOrderCharges = 26,
        MiscCharges = 27,
        Materials = 28,
        /// <summary>
        /// Numbering skips 29 to 31, so casting an int in that range yields a value with no named
        /// member.
        /// </summary>
        WirelessGateways = 32,
        TormeTo = 33,
        Equipments = 34,
        ToolsAndEquipments = 35,
    }
}
