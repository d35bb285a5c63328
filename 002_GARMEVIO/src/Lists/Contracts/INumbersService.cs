/*
 * Declares numbering operations: get the next number of a NumberType for an entity, read a
 * dsNumbersView, and update a list of NumberDto. Each blocking method has a Task-returning twin
 * with identical parameters.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Lists.Contracts
{
    public interface INumbersService
    {
        int GetNextNumber(GARMEVIO.Users.Client.Principal p, Guid entityId, NumberType type);

        Task<int> GetNextNumberAsync(GARMEVIO.Users.Client.Principal p, Guid entityId, NumberType type);

        /// <summary>
        /// Returns the dsNumbersView type directly instead of a list of dtos, and takes only the
        /// Principal.
        /// </summary>
        dsNumbersView GetNumbersView(GARMEVIO.Users.Client.Principal p);

        Task<dsNumbersView> GetNumbersViewAsync(GARMEVIO.Users.Client.Principal p);

        void UpdateNumbers(GARMEVIO.Users.Client.Principal principal, List<NumberDto> numbers);

        Task UpdateNumbersAsync(GARMEVIO.Users.Client.Principal principal, List<NumberDto> numbers);
    }

    /// <summary>
    /// The values run from 1 through 37 with no zero member, so default(NumberType), which is 0,
    /// names no member. An unassigned NumberType field therefore compares unequal to every listed
    /// value.
    /// </summary>
    public enum NumberType
    {
        Barcode = 1,
        CertificationNumber = 2,
        ClassNumber = 3,
        ContractorNumber = 4,
        CostCenterNumber = 5,
        CostCodeNumber = 6,
        CustomerNumber = 7,
        CycleCountNumber = 8,
        DepartmentNumber = 9,
        EmployeeNumber = 10,
        EmployeeTypeNumber = 11,
        ItemNumber = 12,
        LocationNumber = 13,
        MasterCategoryNumber = 14,
        MasterNumber = 15,
        MaterialCategoryNumber = 16,
        MaterialNumber = 17,
        ManufacturerNumber = 18,
        PickTicketNumber = 19,
        ServiceRequestNumber = 20,
        StatusCodeNumber = 21,
        TemplateNumber = 22,
        TransferNumber = 23,
        UomNumber = 24,
        VendorNumber = 25,
        WorkOrderNumber = 26,
        ReceivingTicketNumber = 27,
        PurchaseOrderNumber = 28,
        Kit = 29,
        ShippingMethod = 30,
        ServiceClassNumber = 31,
        CountTicketNumber = 32,
        SafetyPlanNumber = 33,
        SafetyPlanPPENumber = 34,
        Scheduling = 35,
        WorkflowNumer = 36,
        RequisitionNumber = 37
    }
}
