/*
 * Declares the contract for work orders, service requests, tasks, charges, required parts and
 * tools, calibration and inspection work, service events and recurrences. Each synchronous member
 * has an Async twin with identical parameters that returns the same result wrapped in a Task. Most
 * reads come in one of two shapes: ADO.NET DataSet or DataTable results keyed by an orgId string,
 * or typed DTO lists keyed by a GARMEVIO.Users.Client.Principal. Writes come as Update methods
 * that take a DataSet, Save methods that take flat column values, and SaveList methods that take a
 * Principal plus a DTO list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Service.Contracts.DataSets;

namespace GARMEVIO.Service.Contracts
{
    /// <summary>
    /// All members are abstract with no default bodies. A signature change must therefore be made
    /// to both the blocking member and its Async twin, and to every implementing class.
    /// </summary>
    public interface IWorkOrdersService
    {
        /// <summary>
        /// This is the typed-list form of the required-parts read. It takes a Principal where the
        /// DataSet-returning reads take an orgId string; the view form is
        /// GetRequiredPartsViewByWorkOrderId at the end of the interface.
        /// </summary>
        List<WorkOrderPartDto> GetRequiredPartsListByWorkOrderId(GARMEVIO.Users.Client.Principal p, Guid workOrderId);
        Task<List<WorkOrderPartDto>> GetRequiredPartsListByWorkOrderIdAsync(GARMEVIO.Users.Client.Principal p, Guid workOrderId);

        /// <summary>
        /// Returns an untyped DataSet. The contract names no tables or columns, so callers rely on
        /// whatever shape the implementation fills in.
        /// </summary>
        DataSet GetRequiredToolsViewByWorkOrderId(string orgId, Guid workOrderId);
        Task<DataSet> GetRequiredToolsViewByWorkOrderIdAsync(string orgId, Guid workOrderId);

        List<WorkOrderToolDto> GetRequiredToolsListByWorkOrderId(GARMEVIO.Users.Client.Principal p, Guid workOrderId);
        Task<List<WorkOrderToolDto>> GetRequiredToolsListByWorkOrderIdAsync(GARMEVIO.Users.Client.Principal p, Guid workOrderId);

        /// <summary>
        /// Here workOrderId is Nullable&lt;Guid&gt;, while sibling reads such as
        /// GetRequiredToolsViewByWorkOrderId take a plain Guid. The contract does not say what a
        /// null id returns.
        /// </summary>
        DataSet GetTasksPerformedViewByWorkOrderId(string orgId, Nullable<Guid> workOrderId);
        Task<DataSet> GetTasksPerformedViewByWorkOrderIdAsync(string orgId, Nullable<Guid> workOrderId);

        List<WorkOrderTaskDto> GetTasksPerformedListByWorkOrderId(GARMEVIO.Users.Client.Principal p, Nullable<Guid> workOrderId);
        Task<List<WorkOrderTaskDto>> GetTasksPerformedListByWorkOrderIdAsync(GARMEVIO.Users.Client.Principal p, Nullable<Guid> workOrderId);

        DataSet GetTasksViewByWorkOrderId(string orgId, Nullable<Guid> workOrderId);
        Task<DataSet> GetTasksViewByWorkOrderIdAsync(string orgId, Nullable<Guid> workOrderId);

        /// <summary>
        /// Same parameters as GetTasksListByWorkOrderId below, but this returns TasksDetailsDto
        /// items instead of WorkOrderTaskDto. Picking the wrong member changes the element type,
        /// not just the content.
        /// </summary>
        List<TasksDetailsDto> GetTasksByWorkOrderId(GARMEVIO.Users.Client.Principal p, Nullable<Guid> workOrderId);
        Task<List<TasksDetailsDto>> GetTasksByWorkOrderIdAsync(GARMEVIO.Users.Client.Principal p, Nullable<Guid> workOrderId);

        List<WorkOrderTaskDto> GetTasksListByWorkOrderId(GARMEVIO.Users.Client.Principal p, Nullable<Guid> workOrderId);
        Task<List<WorkOrderTaskDto>> GetTasksListByWorkOrderIdAsync(GARMEVIO.Users.Client.Principal p, Nullable<Guid> workOrderId);

        /// <summary>
        /// In the view form, includeCharges and chargesColumnName are passed together. The list
        /// form below drops chargesColumnName and keeps only the bool flag.
        /// </summary>
        DataSet GetWorkOrdersViewByItemId(string orgId, Guid itemId, bool includeCharges, string chargesColumnName);
        Task<DataSet> GetWorkOrdersViewByItemIdAsync(string orgId, Guid itemId, bool includeCharges, string chargesColumnName);

        List<WorkOrderDto> GetWorkOrdersListByItemId(GARMEVIO.Users.Client.Principal p, Guid itemId, bool includeCharges);
        Task<List<WorkOrderDto>> GetWorkOrdersListByItemIdAsync(GARMEVIO.Users.Client.Principal p, Guid itemId, bool includeCharges);

        DataSet GetWorkOrdersViewByWorkOrderId(string orgId, Guid workOrderId);
        Task<DataSet> GetWorkOrdersViewByWorkOrderIdAsync(string orgId, Guid workOrderId);

        /// <summary>
        /// Every value-type filter except includeDeleted is nullable, so callers can leave those
        /// criteria unset. statusId and stateId are bytes, includeCharges is Nullable&lt;bool&gt;
        /// (unlike the plain bool in GetWorkOrdersViewByItemId), and maxRows is a
        /// Nullable&lt;long&gt;. Four parameters are Nullable&lt;Guid&gt; and two are
        /// Nullable&lt;DateTime&gt;, so swapping two positional arguments still compiles; named
        /// arguments guard against that.
        /// </summary>
        DataSet GetWorkOrdersViewBySearchCriteria(string orgId, Nullable<byte> statusId, Nullable<byte> stateId, Nullable<Guid> requestDesc, Nullable<Guid> assignedToId, Nullable<DateTime> dateCreatedStart, Nullable<DateTime> dateCreatedEnd, Nullable<Guid> stockpointId, Nullable<bool> includeCharges, string chargesColumnName, bool includeDeleted, Nullable<Guid> currentAssignment, Nullable<long> maxRows);
        Task<DataSet> GetWorkOrdersViewBySearchCriteriaAsync(string orgId, Nullable<byte> statusId, Nullable<byte> stateId, Nullable<Guid> requestDesc, Nullable<Guid> assignedToId, Nullable<DateTime> dateCreatedStart, Nullable<DateTime> dateCreatedEnd, Nullable<Guid> stockpointId, Nullable<bool> includeCharges, string chargesColumnName, bool includeDeleted, Nullable<Guid> currentAssignment, Nullable<long> maxRows);

        /// <summary>
        /// Returns a single DataTable rather than a DataSet, unlike the neighbouring view reads.
        /// </summary>
        DataTable GetRowByServiceRequestId(string orgId, Guid serviceRequestId);
        Task<DataTable> GetRowByServiceRequestIdAsync(string orgId, Guid serviceRequestId);

        /// <summary>
        /// Returns one ServiceRequestDto for one id, rather than a list.
        /// </summary>
        ServiceRequestDto GetServiceRequestByServiceRequestId(GARMEVIO.Users.Client.Principal p, Guid serviceRequestId);
        Task<ServiceRequestDto> GetServiceRequestByServiceRequestIdAsync(GARMEVIO.Users.Client.Principal p, Guid serviceRequestId);

        DataSet GetWorkOrderTransfersViewByWorkOrderId(string orgId, Nullable<Guid> workOrderId);
        Task<DataSet> GetWorkOrderTransfersViewByWorkOrderIdAsync(string orgId, Nullable<Guid> workOrderId);

        /// <summary>
        /// List counterpart of the transfers view above. The view takes orgId; this takes a
        /// Principal. Both take a nullable work order id.
        /// </summary>
        List<WorkOrderTransferDto> GetWorkOrderTransferListByWorkOrderId(GARMEVIO.Users.Client.Principal p, Nullable<Guid> workOrderId);
        Task<List<WorkOrderTransferDto>> GetWorkOrderTransferListByWorkOrderIdAsync(GARMEVIO.Users.Client.Principal p, Nullable<Guid> workOrderId);

        /// <summary>
        /// This member and GetServiceTasksPerformedByWorkOrderId take only a work order id, with no
        /// orgId or Principal in the signature. GetTasksService further down takes an orgId as
        /// well.
        /// </summary>
        DataTable GetServiceTasksByWorkOrderId(Guid workOrderId);
        Task<DataTable> GetServiceTasksByWorkOrderIdAsync(Guid workOrderId);

        DataTable GetServiceTasksPerformedByWorkOrderId(Guid workOrderId);
        Task<DataTable> GetServiceTasksPerformedByWorkOrderIdAsync(Guid workOrderId);

        /// <summary>
        /// Takes no arguments at all, so no organization or user scope passes through this
        /// signature.
        /// </summary>
        List<PriorityLevelDto> GetPriorityLevels();
        Task<List<PriorityLevelDto>> GetPriorityLevelsAsync();

        /// <summary>
        /// Takes an orgId, the source service event id, and optional masterId and itemId, and
        /// returns a ServiceEventDto. The signature does not say whether the copy is stored;
        /// SaveServiceEvent is the separate write for service events.
        /// </summary>
        ServiceEventDto CopyServiceEventDto(string orgId, Guid serviceEventId, Nullable<Guid> masterId, Nullable<Guid> itemId);
        Task<ServiceEventDto> CopyServiceEventDtoAsync(string orgId, Guid serviceEventId, Nullable<Guid> masterId, Nullable<Guid> itemId);

        /// <summary>
        /// Like the other Update members that take a DataSet, this receives no orgId or Principal.
        /// Anything it needs beyond the set must come from the rows or from the implementing
        /// instance.
        /// </summary>
        void UpdateCalibrationSpecs(DataSet ds);
        Task UpdateCalibrationSpecsAsync(DataSet ds);

        /// <summary>
        /// Keyed by masterId, whereas the other task SaveList members in this interface are keyed
        /// by a work order id.
        /// </summary>
        void SaveCalibrationSpecsList(GARMEVIO.Users.Client.Principal p, List<CalibrationSpecDto> calibrationSpecList, Guid masterId);
        Task SaveCalibrationSpecsListAsync(GARMEVIO.Users.Client.Principal p, List<CalibrationSpecDto> calibrationSpecList, Guid masterId);

        void UpdateServiceTasks(DataSet ds);
        Task UpdateServiceTasksAsync(DataSet ds);

        /// <summary>
        /// The last parameter is spelled WorkOrderId with a capital W. A caller using named
        /// arguments through this interface must write WorkOrderId, not workOrderId.
        /// </summary>
        void ServiceTasksSaveList(GARMEVIO.Users.Client.Principal principal, List<ServiceTasksDto> serviceTasks, Guid WorkOrderId);
        Task ServiceTasksSaveListAsync(GARMEVIO.Users.Client.Principal principal, List<ServiceTasksDto> serviceTasks, Guid WorkOrderId);

        void UpdateServiceTasksPerformed(DataSet ds);
        Task UpdateServiceTasksPerformedAsync(DataSet ds);

        void ServiceTasksPerformedSaveList(GARMEVIO.Users.Client.Principal p, List<ServiceTasksPerformedDto> serviceTasksPerformed, Guid workOrderId);
        Task ServiceTasksPerformedSaveListAsync(GARMEVIO.Users.Client.Principal p, List<ServiceTasksPerformedDto> serviceTasksPerformed, Guid workOrderId);

        /// <summary>
        /// Takes eighteen positional values, beginning with organizationId rather than orgId.
        /// UpdateWorkOrder further down takes the same values plus modifiedById, modifiedBy and
        /// modifiedOn inserted after createdOn. Arguments moved between the two calls must be
        /// re-aligned.
        /// </summary>
        void Save(Guid workOrderId, string organizationId, int number, Guid serviceRequestId, String instructions, Nullable<Guid> assignedToId, Nullable<DateTime> scheduledDate, Nullable<Guid> defaultServiceClassId, Nullable<Guid> defaultCostCenterId, Nullable<Guid> defaultCostCodeId, Guid createdById, String createdBy, DateTime createdOn, Nullable<Guid> completedById, Nullable<DateTime> completedOn, String completedNote, String poNumber, String meterLevel);
        Task SaveAsync(Guid workOrderId, string organizationId, int number, Guid serviceRequestId, String instructions, Nullable<Guid> assignedToId, Nullable<DateTime> scheduledDate, Nullable<Guid> defaultServiceClassId, Nullable<Guid> defaultCostCenterId, Nullable<Guid> defaultCostCodeId, Guid createdById, String createdBy, DateTime createdOn, Nullable<Guid> completedById, Nullable<DateTime> completedOn, String completedNote, String poNumber, String meterLevel);

        /// <summary>
        /// quantity and cost are both double and sit on either side of description. No orgId or
        /// Principal is passed.
        /// </summary>
        void SaveCharge(Guid workOrderChargeId, Guid workOrderId, DateTime createdOn, double quantity, String description, double cost);
        Task SaveChargeAsync(Guid workOrderChargeId, Guid workOrderId, DateTime createdOn, double quantity, String description, double cost);

        /// <summary>
        /// Takes a Principal and the charge DTOs with no separate work order id, unlike
        /// SaveCalibrationTaskList, which receives one explicitly.
        /// </summary>
        void SaveChargeList(GARMEVIO.Users.Client.Principal p, List<WorkOrderChargeDto> charges);
        Task SaveChargeListAsync(GARMEVIO.Users.Client.Principal p, List<WorkOrderChargeDto> charges);

        /// <summary>
        /// Answers yes or no for one work order within an organization. The Async twin wraps the
        /// same bool in a Task.
        /// </summary>
        bool CanReinstateWorkOrder(string orgId, Guid workOrderId);
        Task<bool> CanReinstateWorkOrderAsync(string orgId, Guid workOrderId);

        /// <summary>
        /// Keyed by workOrderId, not by a service request id, even though the value set is a
        /// ServiceRequestStatus.
        /// </summary>
        void UpdateServiceRequestStatus(string orgId, Guid workOrderId, ServiceRequestStatus status);
        Task UpdateServiceRequestStatusAsync(string orgId, Guid workOrderId, ServiceRequestStatus status);

        /// <summary>
        /// actualQuantity comes before estimatedQuantity, and both are int. costCenterId,
        /// costCodeId and fromId are adjacent Nullable&lt;Guid&gt; values, so positional mix-ups
        /// compile silently.
        /// </summary>
        void SaveRequiredPart(Guid workOrderRequiredPartId, Guid workOrderId, DateTime createdOn, int actualQuantity, int estimatedQuantity, Nullable<Guid> costCenterId, Nullable<Guid> costCodeId, Nullable<Guid> fromId, Guid masterId, Nullable<Guid> serviceClassId);
        Task SaveRequiredPartAsync(Guid workOrderRequiredPartId, Guid workOrderId, DateTime createdOn, int actualQuantity, int estimatedQuantity, Nullable<Guid> costCenterId, Nullable<Guid> costCodeId, Nullable<Guid> fromId, Guid masterId, Nullable<Guid> serviceClassId);

        void SaveRequiredPartList(GARMEVIO.Users.Client.Principal p, List<WorkOrderPartDto> requiredParts);
        Task SaveRequiredPartListAsync(GARMEVIO.Users.Client.Principal p, List<WorkOrderPartDto> requiredParts);

        /// <summary>
        /// createdOn and modifiedOn are adjacent DateTime values, and so are the
        /// createdById/createdBy and modifiedById/modifiedBy pairs. estimatedHours is a double and
        /// squenceNumber an int.
        /// </summary>
        void SaveServiceTask(Guid serviceTaskId, Guid workOrderId, DateTime createdOn, DateTime modifiedOn, bool isDone, String description, Guid createdById, String createdBy, Guid modifiedById, String modifiedBy, double estimatedHours, int squenceNumber);
        Task SaveServiceTaskAsync(Guid serviceTaskId, Guid workOrderId, DateTime createdOn, DateTime modifiedOn, bool isDone, String description, Guid createdById, String createdBy, Guid modifiedById, String modifiedBy, double estimatedHours, int squenceNumber);

        /// <summary>
        /// isGeneric and masterId are passed together with a requiredQuantity count for one
        /// required tool row.
        /// </summary>
        void SaveRequiredTool(Guid requiredToolId, Guid workOrderId, bool isGeneric, Guid masterId, int requiredQuantity);
        Task SaveRequiredToolAsync(Guid requiredToolId, Guid workOrderId, bool isGeneric, Guid masterId, int requiredQuantity);

        void SaveRequiredToolList(GARMEVIO.Users.Client.Principal p, List<WorkOrderToolDto> requiredTools);
        Task SaveRequiredToolListAsync(GARMEVIO.Users.Client.Principal p, List<WorkOrderToolDto> requiredTools);

        /// <summary>
        /// Links an existing transfer id to a work order on behalf of the given Principal.
        /// </summary>
        void AddWorkOrderTransfer(GARMEVIO.Users.Client.Principal p, Guid workOrderId, Guid transferId);
        Task AddWorkOrderTransferAsync(GARMEVIO.Users.Client.Principal p, Guid workOrderId, Guid transferId);

        /// <summary>
        /// Takes a single stockpoint and a list of visibleStockpoints. The contract does not say
        /// how the two combine or what an empty list means.
        /// </summary>
        bool OpenWorkOrdersExist(string orgId, Guid stockpoint, List<Guid> visibleStockpoints);
        Task<bool> OpenWorkOrdersExistAsync(string orgId, Guid stockpoint, List<Guid> visibleStockpoints);

        /// <summary>
        /// The getter returns a strongly typed CalibrationTasksDataTable, but
        /// UpdateCalibrationTasks takes a plain DataSet. Nothing in the signatures checks that the
        /// set passed in holds that table.
        /// </summary>
        dsCalibrationTasks.CalibrationTasksDataTable GetCalibrationTasksByWorkOrderId(string orgId, Nullable<Guid> workOrderId);
        Task<dsCalibrationTasks.CalibrationTasksDataTable> GetCalibrationTasksByWorkOrderIdAsync(string orgId, Nullable<Guid> workOrderId);
        void UpdateCalibrationTasks(DataSet ds);
        Task UpdateCalibrationTasksAsync(DataSet ds);
        void SaveCalibrationTaskList(GARMEVIO.Users.Client.Principal p, List<CalibrationTaskDto> calibrationTaskList, Guid workOrderId);
        Task SaveCalibrationTaskListAsync(GARMEVIO.Users.Client.Principal p, List<CalibrationTaskDto> calibrationTaskList, Guid workOrderId);

        /// <summary>
        /// Performed-task writes and reads follow the same pattern as the task members above: a
        /// SaveList with a Principal, a typed-table getter, and a DataSet update.
        /// </summary>
        void SaveCalibrationTasksPerformedList(GARMEVIO.Users.Client.Principal p, List<CalibrationTaskPerformedDto> calibrationTaskPerformedLists, Guid workOrderId);
        Task SaveCalibrationTasksPerformedListAsync(GARMEVIO.Users.Client.Principal p, List<CalibrationTaskPerformedDto> calibrationTaskPerformedLists, Guid workOrderId);
        dsCalibrationTasksPerformed.CalibrationTasksPerformedDataTable GetCalibrationTasksPerformedByWorkOrderId(string orgId, Nullable<Guid> workOrderId);
        Task<dsCalibrationTasksPerformed.CalibrationTasksPerformedDataTable> GetCalibrationTasksPerformedByWorkOrderIdAsync(string orgId, Nullable<Guid> workOrderId);
        void UpdateCalibrationTasksPerformed(DataSet ds);
        Task UpdateCalibrationTasksPerformedAsync(DataSet ds);

        /// <summary>
        /// Specs are read and deleted per organization, keyed by masterId and calibrationSpecId
        /// respectively. DeleteCalibrationSpec reports its outcome as a bool.
        /// </summary>
        List<CalibrationSpecDto> GetCalibrationsSpecsByMasterId(string orgId, Guid masterId);
        Task<List<CalibrationSpecDto>> GetCalibrationsSpecsByMasterIdAsync(string orgId, Guid masterId);
        bool DeleteCalibrationSpec(string orgId,Guid calibrationSpecId);
        Task<bool> DeleteCalibrationSpecAsync(string orgId, Guid calibrationSpecId);


        /// <summary>
        /// The inspection members mirror the calibration ones: a typed-table getter with a nullable
        /// work order id, followed by a DataSet update.
        /// </summary>
        dsInspectionTasks.InspectionTasksDataTable GetInspectionTasksByWorkOrderId(string orgId, Nullable<Guid> workOrderId);
        Task<dsInspectionTasks.InspectionTasksDataTable> GetInspectionTasksByWorkOrderIdAsync(string orgId, Nullable<Guid> workOrderId);
        void UpdateInspectionTasks(DataSet ds);
        Task UpdateInspectionTasksAsync(DataSet ds);

        /// <summary>
        /// Note the plural SaveInspectionTasksLists, whereas the performed variant below is the
        /// singular SaveInspectionTasksPerformedList.
        /// </summary>
        void SaveInspectionTasksLists(GARMEVIO.Users.Client.Principal p, List<InspectionTaskDto> inspectionTasksList, Guid workOrderId);
        Task SaveInspectionTasksListsAsync(GARMEVIO.Users.Client.Principal p, List<InspectionTaskDto> inspectionTasksList, Guid workOrderId);
        void SaveInspectionTasksPerformedList(GARMEVIO.Users.Client.Principal p, List<InspectionTaskPerformedDto> inspectionTasksPerformedLists, Guid workOrderId);
        Task SaveInspectionTasksPerformedListAsync(GARMEVIO.Users.Client.Principal p, List<InspectionTaskPerformedDto> inspectionTasksPerformedLists, Guid workOrderId);
        dsInspectionTasksPerformed.InspectionTasksPerformedDataTable GetInspectionTasksPerformedByWorkOrderId(string orgId, Nullable<Guid> workOrderId);
        Task<dsInspectionTasksPerformed.InspectionTasksPerformedDataTable> GetInspectionTasksPerformedByWorkOrderIdAsync(string orgId, Nullable<Guid> workOrderId);
        void UpdateInspectionTasksPerformed(DataSet ds);
        Task UpdateInspectionTasksPerformedAsync(DataSet ds);

        /// <summary>
        /// Both lookups return the same ServiceRequestsDataTable type. One filters by work order
        /// and the other by service request id, so callers receive one table shape either way.
        /// </summary>
        dsServiceRequests.ServiceRequestsDataTable GetServiceRequestsByWorkOrderId(string orgId, Guid workOrderId);
        Task<dsServiceRequests.ServiceRequestsDataTable> GetServiceRequestsByWorkOrderIdAsync(string orgId, Guid workOrderId);
        dsServiceRequests.ServiceRequestsDataTable GetServiceRequestsByServiceRequestId(string orgId, Guid serviceRequestId);
        Task<dsServiceRequests.ServiceRequestsDataTable> GetServiceRequestsByServiceRequestIdAsync(string orgId, Guid serviceRequestId);
        void UpdateServiceRequests(DataSet ds);
        Task UpdateServiceRequestsAsync(DataSet ds);
        void SaveServiceRequestList(GARMEVIO.Users.Client.Principal p, List<ServiceRequestDto> requests);
        Task SaveServiceRequestListAsync(GARMEVIO.Users.Client.Principal p, List<ServiceRequestDto> requests);

        /// <summary>
        /// Despite the parameter name requests, this takes a single ServiceRequestDto.
        /// SaveServiceRequestList above takes the list.
        /// </summary>
        void SaveServiceRequest(GARMEVIO.Users.Client.Principal p, ServiceRequestDto requests);
        Task SaveServiceRequestAsync(GARMEVIO.Users.Client.Principal p, ServiceRequestDto requests);

        /// <summary>
        /// Returns the typed WorkOrdersDataTable for one work order. UpdateWorkOrder below writes a
        /// work order from flat values instead.
        /// </summary>
        dsWorkOrders.WorkOrdersDataTable GetWorkOrdersByWorkOrderId(string orgId, Guid workOrderId);
        Task<dsWorkOrders.WorkOrdersDataTable> GetWorkOrdersByWorkOrderIdAsync(string orgId, Guid workOrderId);
        void UpdateWorkOrder(Guid workOrderId, string organizationId, int number, Guid serviceRequestId, String instructions, Nullable<Guid> assignedToId, Nullable<DateTime> scheduledDate, Nullable<Guid> defaultServiceClassId, Nullable<Guid> defaultCostCenterId, Nullable<Guid> defaultCostCodeId, Guid createdById, String createdBy, DateTime createdOn, Guid modifiedById, String modifiedBy, DateTime modifiedOn, Nullable<Guid> completedById, Nullable<DateTime> completedOn, String completedNote, String poNumber, String meterLevel);
        Task UpdateWorkOrderAsync(Guid workOrderId, string organizationId, int number, Guid serviceRequestId, String instructions, Nullable<Guid> assignedToId, Nullable<DateTime> scheduledDate, Nullable<Guid> defaultServiceClassId, Nullable<Guid> defaultCostCenterId, Nullable<Guid> defaultCostCodeId, Guid createdById, String createdBy, DateTime createdOn, Guid modifiedById, String modifiedBy, DateTime modifiedOn, Nullable<Guid> completedById, Nullable<DateTime> completedOn, String completedNote, String poNumber, String meterLevel);

        /// <summary>
        /// Returns the dsServiceRequestStatusesView set itself rather than one of its tables,
        /// scoped only by orgId.
        /// </summary>
        dsServiceRequestStatusesView GetServiceRequestStatusesView(string orgId);
        Task<dsServiceRequestStatusesView> GetServiceRequestStatusesViewAsync(string orgId);

        /// <summary>
        /// Charges come as a typed table keyed by orgId or as a DTO list keyed by a Principal.
        /// Writes go back through a DataSet.
        /// </summary>
        dsWorkOrderCharges.WorkOrderChargesDataTable GetWorkOrderChargesByWorkOrderId(string orgId, Guid workOrderId);
        Task<dsWorkOrderCharges.WorkOrderChargesDataTable> GetWorkOrderChargesByWorkOrderIdAsync(string orgId, Guid workOrderId);
        List<WorkOrderChargeDto> GetWorkOrderChargeListByWorkOrderId(GARMEVIO.Users.Client.Principal p, Guid workOrderId);
        Task<List<WorkOrderChargeDto>> GetWorkOrderChargeListByWorkOrderIdAsync(GARMEVIO.Users.Client.Principal p, Guid workOrderId);
        void UpdateWorkOrderCharges(DataSet ds);
        Task UpdateWorkOrderChargesAsync(DataSet ds);

        /// <summary>
        /// Unlike GetRequiredPartsViewByWorkOrderId, this typed-table read and the required-tools
        /// read below accept a nullable work order id.
        /// </summary>
        dsWorkOrderRequiredParts.WorkOrderRequiredPartsDataTable GetWorkOrderRequiredPartsByWorkOrderId(string orgId, Nullable<Guid> workOrderId);
        Task<dsWorkOrderRequiredParts.WorkOrderRequiredPartsDataTable> GetWorkOrderRequiredPartsByWorkOrderIdAsync(string orgId, Nullable<Guid> workOrderId);
        void UpdateWorkOrderRequiredParts(DataSet ds);
        Task UpdateWorkOrderRequiredPartsAsync(DataSet ds);
        dsWorkOrderRequiredTools.WorkOrderRequiredToolsDataTable GetWorkOrderRequiredToolsByWorkOrderId(string orgId, Nullable<Guid> workOrderId);
        Task<dsWorkOrderRequiredTools.WorkOrderRequiredToolsDataTable> GetWorkOrderRequiredToolsByWorkOrderIdAsync(string orgId, Nullable<Guid> workOrderId);
        void UpdateWorkOrderRequiredTools(DataSet ds);
        Task UpdateWorkOrderRequiredToolsAsync(DataSet ds);
        /// <summary>
        /// UpdateDataSet accepts any DataSet, whereas the other Update members are named for one
        /// kind of data. Which tables it handles is not fixed by the signature.
        /// </summary>
        void UpdateDataSet(DataSet ds);
        Task UpdateDataSetAsync(DataSet ds);
        /// <summary>
        /// SaveServiceEvent and SaveRecurrence take an orgId and a DTO rather than a Principal.
        /// </summary>
        void SaveServiceEvent(string orgId, ServiceEventDto serviceEvent);
        Task SaveServiceEventAsync(string orgId, ServiceEventDto serviceEvent);
        void SaveRecurrence(string orgId, RecurrenceDto recurrence);
        Task SaveRecurrenceAsync(string orgId, RecurrenceDto recurrence);
        /// <summary>
        /// Keyed by a generic recordId rather than a named entity id, and returns a DataTable.
        /// </summary>
        DataTable GetEventTriggersByRecordId(string orgId, Guid recordId);
        Task<DataTable> GetEventTriggersByRecordIdAsync(string orgId, Guid recordId);
        /// <summary>
        /// Three lookups return a single RecurrenceDto, keyed by recurrence id, service event id or
        /// work order id respectively.
        /// </summary>
        RecurrenceDto GetRecurrenceByRecurrenceId(string orgId, Guid recurrenceId);
        Task<RecurrenceDto> GetRecurrenceByRecurrenceIdAsync(string orgId, Guid recurrenceId);
        RecurrenceDto GetRecurrenceByServiceEventId(string orgId, Guid serviceEventId);
        Task<RecurrenceDto> GetRecurrenceByServiceEventIdAsync(string orgId, Guid serviceEventId);
        RecurrenceDto GetRecurrenceByWorkOrderId(string orgId, Guid workOrderId);
        Task<RecurrenceDto> GetRecurrenceByWorkOrderIdAsync(string orgId, Guid workOrderId);
        /// <summary>
        /// The Principal comes last here, whereas the other members that take one put it first.
        /// </summary>
        void DeleteServiceEvent(string orgId, Guid serviceEventId, GARMEVIO.Users.Client.Principal p);
        Task DeleteServiceEventAsync(string orgId, Guid serviceEventId, GARMEVIO.Users.Client.Principal p);
        /// <summary>
        /// This read is keyed by modelId, while GetServiceEventsView and GetServiceEventsList below
        /// use masterId. All three take an optional itemId.
        /// </summary>
        DataTable GetServiceEventsByModelAndItem(string orgId, Guid modelId, Nullable<Guid> itemId);
        Task<DataTable> GetServiceEventsByModelAndItemAsync(string orgId, Guid modelId, Nullable<Guid> itemId);
        DataTable GetServiceEventsByWorkOrderId(string orgId, Guid workOrderId);
        Task<DataTable> GetServiceEventsByWorkOrderIdAsync(string orgId, Guid workOrderId);
        DataSet GetServiceEventsView(string orgId, Guid masterId, Nullable<Guid> itemId);
        Task<DataSet> GetServiceEventsViewAsync(string orgId, Guid masterId, Nullable<Guid> itemId);
        List<ServiceEventDto> GetServiceEventsList(GARMEVIO.Users.Client.Principal p, Guid masterId, Nullable<Guid> itemId);
        Task<List<ServiceEventDto>> GetServiceEventsListAsync(GARMEVIO.Users.Client.Principal p, Guid masterId, Nullable<Guid> itemId);
        /// <summary>
        /// Returns the service requests view for one item, scoped by orgId.
        /// </summary>
        DataSet GetServiceRequestsViewToDeleteByItemId(string orgId, Guid itemId);
        Task<DataSet> GetServiceRequestsViewToDeleteByItemIdAsync(string orgId, Guid itemId);
        /// <summary>
        /// The view form takes orgId and the list form takes a Principal; both take the same search
        /// filters. serviceRequested is a free string, and isStandalone is a Nullable&lt;bool&gt;.
        /// </summary>
        DataSet GetServiceRequestsViewBySearch(string orgId, Nullable<byte> statusId, Nullable<byte> stateId, Nullable<Guid> requestedById, Nullable<DateTime> dateCreatedStart, Nullable<DateTime> dateCreatedEnd, String serviceRequested, Nullable<bool> isStandalone);
        Task<DataSet> GetServiceRequestsViewBySearchAsync(string orgId, Nullable<byte> statusId, Nullable<byte> stateId, Nullable<Guid> requestedById, Nullable<DateTime> dateCreatedStart, Nullable<DateTime> dateCreatedEnd, String serviceRequested, Nullable<bool> isStandalone);
        List<ServiceRequestDto> GetServiceRequestsListBySearch(GARMEVIO.Users.Client.Principal p, Nullable<byte> statusId, Nullable<byte> stateId, Nullable<Guid> requestedById, Nullable<DateTime> dateCreatedStart, Nullable<DateTime> dateCreatedEnd, String serviceRequested, Nullable<bool> isStandalone);
        Task<List<ServiceRequestDto>> GetServiceRequestsListBySearchAsync(GARMEVIO.Users.Client.Principal p, Nullable<byte> statusId, Nullable<byte> stateId, Nullable<Guid> requestedById, Nullable<DateTime> dateCreatedStart, Nullable<DateTime> dateCreatedEnd, String serviceRequested, Nullable<bool> isStandalone);
        DataSet GetServiceRequestsViewByServiceRequestId(string orgId, Guid serviceRequestId);
        Task<DataSet> GetServiceRequestsViewByServiceRequestIdAsync(string orgId, Guid serviceRequestId);
        /// <summary>
        /// This and the next four reads each take an orgId and a plain work order Guid and return a
        /// single DataTable.
        /// </summary>
        DataTable GetTasksCalibration(string orgId, Guid workOrderId);
        Task<DataTable> GetTasksCalibrationAsync(string orgId, Guid workOrderId);
        DataTable GetTasksInspection(string orgId, Guid workOrderId);
        Task<DataTable> GetTasksInspectionAsync(string orgId, Guid workOrderId);
        DataTable GetTasksService(string orgId, Guid workOrderId);
        Task<DataTable> GetTasksServiceAsync(string orgId, Guid workOrderId);
        DataTable GetPartsRequiredData(string orgId, Guid workOrderId);
        Task<DataTable> GetPartsRequiredDataAsync(string orgId, Guid workOrderId);
        DataTable GetWorkOrdersPrintData(string orgId, Guid workOrderId);
        Task<DataTable> GetWorkOrdersPrintDataAsync(string orgId, Guid workOrderId);

        /// <summary>
        /// The parts-used reads come as a DataSet view keyed by orgId and a WorkOrderPartDto list
        /// keyed by a Principal. The list shares its element type with
        /// GetRequiredPartsListByWorkOrderId.
        /// </summary>
        DataSet GetRequiredPartsUsedViewByWorkOrderId(string orgId, Guid workOrderId);
        Task<DataSet> GetRequiredPartsUsedViewByWorkOrderIdAsync(string orgId, Guid workOrderId);

        List<WorkOrderPartDto> GetRequiredPartsUsedListByWorkOrderId(GARMEVIO.Users.Client.Principal p, Guid workOrderId);
        Task<List<WorkOrderPartDto>> GetRequiredPartsUsedListByWorkOrderIdAsync(GARMEVIO.Users.Client.Principal p, Guid workOrderId);

        /// <summary>
        /// This is the DataSet counterpart of GetRequiredPartsListByWorkOrderId at the top of the
        /// interface, and it takes a plain Guid work order id.
        /// </summary>
        DataSet GetRequiredPartsViewByWorkOrderId(string orgId, Guid workOrderId);
        Task<DataSet> GetRequiredPartsViewByWorkOrderIdAsync(string orgId, Guid workOrderId);
    }

}
