/*
 * Exposes the work-order operations of IWorkOrdersService as requests made through the
 * ApiClientBase helpers. Each method gets a content holder from GetContents and adds its arguments
 * one by one under string keys, using AppendContent or, for DataSet arguments, AppendDataSet. It
 * then passes the holder and an action name to one of the base SendRequest variants, always with
 * true as the third argument. Keys come from nameof on the parameter or from a string literal of
 * the same spelling, and the action name is the synchronous method's name, so a method and its
 * Async twin send the same action with the same keys. No state is kept here beyond ServiceName,
 * set once in the constructor, so no call depends on an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Service.Contracts;
using GARMEVIO.Service.Contracts.DataSets;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Each public method is a thin wrapper with no checks on its arguments: null strings, null
    /// nullable Guids, null or empty lists and DataSets go straight to the append helpers, and what
    /// happens to them after that is decided by the base helpers. Methods come in pairs: a blocking
    /// one, and an Async one whose body repeats it but awaits SendRequestAsync or its
    /// DataSet/DataTable counterpart.
    /// </summary>
    public class WorkOrdersServiceRemote : ApiClientBase, IWorkOrdersService
	{        
        /// <summary>
        /// Passes the URL and token providers straight to ApiClientBase. This class keeps no
        /// references of its own to them.
        /// </summary>
        public WorkOrdersServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // Set in the constructor body, which C# runs after the base constructor has finished.
            // The base constructor cannot see this value, but it is in place before any method
            // below can be called.
            ServiceName = "WorkOrdersService";
        }

        /// <summary>
        /// Sends every work order field as eighteen keyed values under the Save action. Each key
        /// comes from nameof, so renaming a parameter, for example workOrderId to id, would change
        /// the key sent from "workOrderId" to "id" with no compile error. Nullable values such as
        /// assignedToId, scheduledDate or completedOn are appended even when null; nothing here
        /// drops or defaults them.
        /// </summary>
        public void Save(Guid workOrderId, string organizationId, int number, Guid serviceRequestId, string instructions, Guid? assignedToId, DateTime? scheduledDate, Guid? defaultServiceClassId, Guid? defaultCostCenterId, Guid? defaultCostCodeId, Guid createdById, string createdBy, DateTime createdOn, Guid? completedById, DateTime? completedOn, string completedNote, string poNumber, string meterLevel)
        {
            // Holder that the following AppendContent calls fill in place before it is handed to
            // SendRequest.
            var content = GetContents();
            AppendContent(content, nameof(workOrderId), workOrderId);
            AppendContent(content, nameof(organizationId), organizationId);
            AppendContent(content, nameof(number), number);
            AppendContent(content, nameof(serviceRequestId), serviceRequestId);
            AppendContent(content, nameof(instructions), instructions);
            AppendContent(content, nameof(assignedToId), assignedToId);
            AppendContent(content, nameof(scheduledDate), scheduledDate);
            AppendContent(content, nameof(defaultServiceClassId), defaultServiceClassId);
            AppendContent(content, nameof(defaultCostCenterId), defaultCostCenterId);
            AppendContent(content, nameof(defaultCostCodeId), defaultCostCodeId);
            AppendContent(content, nameof(createdById), createdById);
            AppendContent(content, nameof(createdBy), createdBy);
            AppendContent(content, nameof(createdOn), createdOn);
            AppendContent(content, nameof(completedById), completedById);
            AppendContent(content, nameof(completedOn), completedOn);
            AppendContent(content, nameof(completedNote), completedNote);
            AppendContent(content, nameof(poNumber), poNumber);
            // The last of the eighteen appends. The order follows the parameter list, and the
            // creation fields come before the completion fields.
            AppendContent(content, nameof(meterLevel), meterLevel);

            // nameof(Save) yields "Save". SaveAsync sends this same action name.
            string actionName = nameof(Save);

            // The non-generic SendRequest is used because Save returns void, so the caller gets no
            // result back from the service.
            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async twin of Save. It appends the same eighteen keys in the same order and uses
        /// nameof(Save) rather than nameof(SaveAsync), so the action sent is "Save" in both cases.
        /// </summary>
        public async Task SaveAsync(Guid workOrderId, string organizationId, int number, Guid serviceRequestId, string instructions, Guid? assignedToId, DateTime? scheduledDate, Guid? defaultServiceClassId, Guid? defaultCostCenterId, Guid? defaultCostCodeId, Guid createdById, string createdBy, DateTime createdOn, Guid? completedById, DateTime? completedOn, string completedNote, string poNumber, string meterLevel)
        {
            var content = GetContents();
            AppendContent(content, nameof(workOrderId), workOrderId);
            AppendContent(content, nameof(organizationId), organizationId);
            AppendContent(content, nameof(number), number);
            AppendContent(content, nameof(serviceRequestId), serviceRequestId);
            AppendContent(content, nameof(instructions), instructions);
            AppendContent(content, nameof(assignedToId), assignedToId);
            AppendContent(content, nameof(scheduledDate), scheduledDate);
            AppendContent(content, nameof(defaultServiceClassId), defaultServiceClassId);
            AppendContent(content, nameof(defaultCostCenterId), defaultCostCenterId);
            AppendContent(content, nameof(defaultCostCodeId), defaultCostCodeId);
            AppendContent(content, nameof(createdById), createdById);
            AppendContent(content, nameof(createdBy), createdBy);
            AppendContent(content, nameof(createdOn), createdOn);
            AppendContent(content, nameof(completedById), completedById);
            AppendContent(content, nameof(completedOn), completedOn);
            AppendContent(content, nameof(completedNote), completedNote);
            AppendContent(content, nameof(poNumber), poNumber);
            AppendContent(content, nameof(meterLevel), meterLevel);

            // Because this uses nameof(Save), renaming Save also renames the action that this
            // method sends.
            string actionName = nameof(Save);

            // Awaiting SendRequestAsync lets any exception it throws propagate through the Task
            // returned to the caller.
            await SendRequestAsync(actionName, content, true);
        }

        /// <summary>
        /// Sends one charge line for a work order under SaveCharge: its own id, the parent
        /// workOrderId, the creation time, quantity, description and cost. quantity and cost are
        /// doubles appended as given. No product of quantity and cost is formed here, and zero or
        /// negative values pass through unchanged.
        /// </summary>
        public void SaveCharge(Guid workOrderChargeId, Guid workOrderId, DateTime createdOn, double quantity, string description, double cost)
        {
            var content = GetContents();
            AppendContent(content, nameof(workOrderChargeId), workOrderChargeId);
            AppendContent(content, nameof(workOrderId), workOrderId);
            AppendContent(content, nameof(createdOn), createdOn);
            AppendContent(content, nameof(quantity), quantity);
            AppendContent(content, nameof(description), description);
            AppendContent(content, nameof(cost), cost);

            string actionName = nameof(SaveCharge);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of SaveCharge. It sends the same six keys and the "SaveCharge" action.
        /// </summary>
        public async Task SaveChargeAsync(Guid workOrderChargeId, Guid workOrderId, DateTime createdOn, double quantity, string description, double cost)
        {
            var content = GetContents();
            AppendContent(content, nameof(workOrderChargeId), workOrderChargeId);
            AppendContent(content, nameof(workOrderId), workOrderId);
            AppendContent(content, nameof(createdOn), createdOn);
            AppendContent(content, nameof(quantity), quantity);
            AppendContent(content, nameof(description), description);
            AppendContent(content, nameof(cost), cost);

            string actionName = nameof(SaveCharge);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Sends the whole List of WorkOrderChargeDto as a single value under the key "charges",
        /// with the Principal under "p". Because the list is appended once rather than element by
        /// element, an empty or null list still produces exactly one request.
        /// </summary>
        public void SaveChargeList(Principal p, List<WorkOrderChargeDto> charges)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(charges), charges);

            string actionName = nameof(SaveChargeList);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of SaveChargeList. It uses the same two keys and the "SaveChargeList" action.
        /// </summary>
        public async Task SaveChargeListAsync(Principal p, List<WorkOrderChargeDto> charges)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(charges), charges);

            string actionName = nameof(SaveChargeList);

            await SendRequestAsync(actionName, content, true);
        }

        /// <summary>
        /// Asks the CanReinstateWorkOrder action for a yes/no answer about one work order in the
        /// given organization. The bool comes from SendRequest&lt;bool&gt; unchanged. This method
        /// adds no logic, so how an error or an empty reply maps to a bool is decided by the base
        /// helper alone.
        /// </summary>
        public bool CanReinstateWorkOrder(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(CanReinstateWorkOrder);

            return SendRequest<bool>(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of CanReinstateWorkOrder. It returns the awaited bool from
        /// SendRequestAsync&lt;bool&gt;.
        /// </summary>
        public async Task<bool> CanReinstateWorkOrderAsync(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(CanReinstateWorkOrder);

            return await SendRequestAsync<bool>(actionName, content, true);
        }
        
        /// <summary>
        /// Sends an organization id, a work order id and a ServiceRequestStatus value. The enum is
        /// appended as is under the key "status", so its form in the request is whatever
        /// AppendContent makes of an enum value.
        /// </summary>
        public void UpdateServiceRequestStatus(string orgId, Guid workOrderId, ServiceRequestStatus status)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);
            AppendContent(content, nameof(status), status);

            string actionName = nameof(UpdateServiceRequestStatus);

            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async twin of UpdateServiceRequestStatus. It sends the same three keys.
        /// </summary>
        public async Task UpdateServiceRequestStatusAsync(string orgId, Guid workOrderId, ServiceRequestStatus status)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);
            AppendContent(content, nameof(status), status);

            string actionName = nameof(UpdateServiceRequestStatus);

            await SendRequestAsync(actionName, content, true);
        }

        /// <summary>
        /// Builds its keys "p" and "workOrderId" and its action name from string literals instead
        /// of nameof. They match the parameter and method names today, but a rename would not
        /// change them, so the keys and action stay fixed even if the method or its parameters are
        /// renamed.
        /// </summary>
        public List<WorkOrderPartDto> GetRequiredPartsListByWorkOrderId(Principal p, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "workOrderId", workOrderId);

            // Literal action name, kept identical to the method name. The Async twin repeats the
            // same literal.
            string actionName = "GetRequiredPartsListByWorkOrderId";

            return SendRequest<List<WorkOrderPartDto>>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetRequiredPartsListByWorkOrderId. It uses the same literal keys and
        /// action.
        /// </summary>
        public async Task<List<WorkOrderPartDto>> GetRequiredPartsListByWorkOrderIdAsync(Principal p, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "workOrderId", workOrderId);

            string actionName = "GetRequiredPartsListByWorkOrderId";

            return await SendRequestAsync<List<WorkOrderPartDto>>(actionName, content, true);
        }

        /// <summary>
        /// Returns a DataSet through SendRequestReturnDataSet rather than through the generic
        /// SendRequest. This view form is keyed by orgId, whereas GetRequiredToolsListByWorkOrderId
        /// takes a Principal and asks its own action for WorkOrderToolDto objects.
        /// </summary>
        public DataSet GetRequiredToolsViewByWorkOrderId(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetRequiredToolsViewByWorkOrderId);

            return SendRequestReturnDataSet(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetRequiredToolsViewByWorkOrderId. It uses SendRequestReturnDataSetAsync.
        /// </summary>
        public async Task<DataSet> GetRequiredToolsViewByWorkOrderIdAsync(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetRequiredToolsViewByWorkOrderId);

            return await SendRequestReturnDataSetAsync(actionName, content, true);
        }

        /// <summary>
        /// Uses literal keys and a literal action name, so a rename of the method or its parameters
        /// leaves the request unchanged. The reply is typed as a List of WorkOrderToolDto by
        /// SendRequest&lt;T&gt;.
        /// </summary>
        public List<WorkOrderToolDto> GetRequiredToolsListByWorkOrderId(Principal p, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "workOrderId", workOrderId);

            string actionName = "GetRequiredToolsListByWorkOrderId";

            return SendRequest<List<WorkOrderToolDto>>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetRequiredToolsListByWorkOrderId. It uses the same literals.
        /// </summary>
        public async Task<List<WorkOrderToolDto>> GetRequiredToolsListByWorkOrderIdAsync(Principal p, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "workOrderId", workOrderId);

            string actionName = "GetRequiredToolsListByWorkOrderId";

            return await SendRequestAsync<List<WorkOrderToolDto>>(actionName, content, true);
        }

        /// <summary>
        /// Sends the organization, one stockpoint id and a list of visible stockpoint ids, and
        /// returns the bool from SendRequest&lt;bool&gt;. The visibleStockpoints list goes as one
        /// value under its key. An empty or null list is still sent, and its meaning is left to the
        /// service.
        /// </summary>
        public bool OpenWorkOrdersExist(string orgId, Guid stockpoint, List<Guid> visibleStockpoints)
        {
            var content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "stockpoint", stockpoint);
            AppendContent(content, "visibleStockpoints", visibleStockpoints);

            string actionName = "OpenWorkOrdersExist";

            return SendRequest<bool>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of OpenWorkOrdersExist. It uses the same literal keys "orgId", "stockpoint"
        /// and "visibleStockpoints".
        /// </summary>
        public async Task<bool> OpenWorkOrdersExistAsync(string orgId, Guid stockpoint, List<Guid> visibleStockpoints)
        {
            var content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "stockpoint", stockpoint);
            AppendContent(content, "visibleStockpoints", visibleStockpoints);

            string actionName = "OpenWorkOrdersExist";

            return await SendRequestAsync<bool>(actionName, content, true);
        }

        /// <summary>
        /// workOrderId is Guid? here, so a null id is accepted and appended unchanged. This method
        /// does not swap in Guid.Empty or leave the key out.
        /// </summary>
        public DataSet GetTasksPerformedViewByWorkOrderId(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetTasksPerformedViewByWorkOrderId);

            return SendRequestReturnDataSet(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetTasksPerformedViewByWorkOrderId. It returns the awaited DataSet.
        /// </summary>
        public async Task<DataSet> GetTasksPerformedViewByWorkOrderIdAsync(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetTasksPerformedViewByWorkOrderId);

            return await SendRequestReturnDataSetAsync(actionName, content, true);
        }

        /// <summary>
        /// Mixes both styles: literal keys "p" and "workOrderId", but nameof for the action name.
        /// Renaming this method would change the action sent, while renaming its parameters would
        /// not change the keys.
        /// </summary>
        public List<WorkOrderTaskDto> GetTasksPerformedListByWorkOrderId(Principal p, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "workOrderId", workOrderId);

            string actionName = nameof(GetTasksPerformedListByWorkOrderId);

            return SendRequest<List<WorkOrderTaskDto>>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetTasksPerformedListByWorkOrderId. It uses nameof of the synchronous name
        /// for the action.
        /// </summary>
        public async Task<List<WorkOrderTaskDto>> GetTasksPerformedListByWorkOrderIdAsync(Principal p, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "workOrderId", workOrderId);

            string actionName = nameof(GetTasksPerformedListByWorkOrderId);

            return await SendRequestAsync<List<WorkOrderTaskDto>>(actionName, content, true);
        }

        /// <summary>
        /// Another DataSet view keyed by orgId and a nullable workOrderId. It sends the
        /// GetTasksViewByWorkOrderId action, which is separate from the tasks-performed view above.
        /// </summary>
        public DataSet GetTasksViewByWorkOrderId(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetTasksViewByWorkOrderId);

            return SendRequestReturnDataSet(actionName, content, true);
        }
                
        /// <summary>
        /// Async twin of GetTasksViewByWorkOrderId.
        /// </summary>
        public async Task<DataSet> GetTasksViewByWorkOrderIdAsync(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetTasksViewByWorkOrderId);

            return await SendRequestReturnDataSetAsync(actionName, content, true);
        }

        /// <summary>
        /// Takes the same inputs as GetTasksListByWorkOrderId but sends a different action, and it
        /// types the reply as a List of TasksDetailsDto instead of WorkOrderTaskDto. The choice
        /// between them decides which action runs and what shape comes back.
        /// </summary>
        public List<TasksDetailsDto> GetTasksByWorkOrderId(Principal p, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "workOrderId", workOrderId);

            string actionName = nameof(GetTasksByWorkOrderId);

            return SendRequest<List<TasksDetailsDto>>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetTasksByWorkOrderId. It sends literal keys and the nameof action name.
        /// </summary>
        public async Task<List<TasksDetailsDto>> GetTasksByWorkOrderIdAsync(Principal p, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "workOrderId", workOrderId);

            string actionName = nameof(GetTasksByWorkOrderId);

            return await SendRequestAsync<List<TasksDetailsDto>>(actionName, content, true);
        }

        /// <summary>
        /// Returns a List of WorkOrderTaskDto, the same element type as
        /// GetTasksPerformedListByWorkOrderId, but it sends the GetTasksListByWorkOrderId action.
        /// </summary>
        public List<WorkOrderTaskDto> GetTasksListByWorkOrderId(Principal p, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "workOrderId", workOrderId);

            string actionName = nameof(GetTasksListByWorkOrderId);

            return SendRequest<List<WorkOrderTaskDto>>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetTasksListByWorkOrderId.
        /// </summary>
        public async Task<List<WorkOrderTaskDto>> GetTasksListByWorkOrderIdAsync(Principal p, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "workOrderId", workOrderId);

            string actionName = nameof(GetTasksListByWorkOrderId);

            return await SendRequestAsync<List<WorkOrderTaskDto>>(actionName, content, true);
        }
                
        /// <summary>
        /// Forwards both includeCharges and chargesColumnName. It does not check that a column name
        /// is given when includeCharges is true, and it does not drop the name when includeCharges
        /// is false; both always go out.
        /// </summary>
        public DataSet GetWorkOrdersViewByItemId(string orgId, Guid itemId, bool includeCharges, string chargesColumnName)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(itemId), itemId);
            AppendContent(content, nameof(includeCharges), includeCharges);
            AppendContent(content, nameof(chargesColumnName), chargesColumnName);

            string actionName = nameof(GetWorkOrdersViewByItemId);

            return SendRequestReturnDataSet(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetWorkOrdersViewByItemId. It sends the same four keys.
        /// </summary>
        public async Task<DataSet> GetWorkOrdersViewByItemIdAsync(string orgId, Guid itemId, bool includeCharges, string chargesColumnName)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(itemId), itemId);
            AppendContent(content, nameof(includeCharges), includeCharges);
            AppendContent(content, nameof(chargesColumnName), chargesColumnName);

            string actionName = nameof(GetWorkOrdersViewByItemId);

            return await SendRequestReturnDataSetAsync(actionName, content, true);
        }

        /// <summary>
        /// Unlike the view form, this sends no chargesColumnName: only "p", "itemId" and
        /// "includeCharges", and the reply is typed as a List of WorkOrderDto.
        /// </summary>
        public List<WorkOrderDto> GetWorkOrdersListByItemId(Principal p, Guid itemId, bool includeCharges)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "itemId", itemId);
            AppendContent(content, "includeCharges", includeCharges);

            string actionName = nameof(GetWorkOrdersListByItemId);

            return SendRequest<List<WorkOrderDto>>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetWorkOrdersListByItemId.
        /// </summary>
        public async Task<List<WorkOrderDto>> GetWorkOrdersListByItemIdAsync(Principal p, Guid itemId, bool includeCharges)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "itemId", itemId);
            AppendContent(content, "includeCharges", includeCharges);

            string actionName = nameof(GetWorkOrdersListByItemId);

            return await SendRequestAsync<List<WorkOrderDto>>(actionName, content, true);
        }

        /// <summary>
        /// Here workOrderId is a non-nullable Guid, so a value is always sent, though it may be
        /// Guid.Empty if the caller passes a default.
        /// </summary>
        public DataSet GetWorkOrdersViewByWorkOrderId(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetWorkOrdersViewByWorkOrderId);

            return SendRequestReturnDataSet(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetWorkOrdersViewByWorkOrderId.
        /// </summary>
        public async Task<DataSet> GetWorkOrdersViewByWorkOrderIdAsync(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetWorkOrdersViewByWorkOrderId);

            return await SendRequestReturnDataSetAsync(actionName, content, true);
        }

        /// <summary>
        /// Appends thirteen values, one per parameter and in declaration order, with no defaulting:
        /// a null statusId, date bound, stockpointId or maxRows goes to AppendContent exactly as
        /// received. includeDeleted is a plain bool, so it is always appended as true or false,
        /// while includeCharges is bool? and may be null.
        /// </summary>
        public DataSet GetWorkOrdersViewBySearchCriteria(string orgId, byte? statusId, byte? stateId, Guid? requestDesc, Guid? assignedToId, DateTime? dateCreatedStart, DateTime? dateCreatedEnd, Guid? stockpointId, bool? includeCharges, string chargesColumnName, bool includeDeleted, Guid? currentAssignment, long? maxRows)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(statusId), statusId);
            AppendContent(content, nameof(stateId), stateId);
            AppendContent(content, nameof(requestDesc), requestDesc);
            AppendContent(content, nameof(assignedToId), assignedToId);
            // The two date bounds are appended separately. No check is made here that
            // dateCreatedStart is not later than dateCreatedEnd.
            AppendContent(content, nameof(dateCreatedStart), dateCreatedStart);
            AppendContent(content, nameof(dateCreatedEnd), dateCreatedEnd);
            AppendContent(content, nameof(stockpointId), stockpointId);
            AppendContent(content, nameof(includeCharges), includeCharges);
            AppendContent(content, nameof(chargesColumnName), chargesColumnName);
            AppendContent(content, nameof(includeDeleted), includeDeleted);
            AppendContent(content, nameof(currentAssignment), currentAssignment);
            // maxRows is a long?. Null is forwarded as is, and no range is enforced here, so 0 or
            // a negative count reaches the service unchanged.
            AppendContent(content, nameof(maxRows), maxRows);

            string actionName = nameof(GetWorkOrdersViewBySearchCriteria);

            return SendRequestReturnDataSet(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetWorkOrdersViewBySearchCriteria. It sends the same thirteen keys in the
        /// same order.
        /// </summary>
        public async Task<DataSet> GetWorkOrdersViewBySearchCriteriaAsync(string orgId, byte? statusId, byte? stateId, Guid? requestDesc, Guid? assignedToId, DateTime? dateCreatedStart, DateTime? dateCreatedEnd, Guid? stockpointId, bool? includeCharges, string chargesColumnName, bool includeDeleted, Guid? currentAssignment, long? maxRows)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(statusId), statusId);
            AppendContent(content, nameof(stateId), stateId);
            AppendContent(content, nameof(requestDesc), requestDesc);
            AppendContent(content, nameof(assignedToId), assignedToId);
            AppendContent(content, nameof(dateCreatedStart), dateCreatedStart);
            AppendContent(content, nameof(dateCreatedEnd), dateCreatedEnd);
            AppendContent(content, nameof(stockpointId), stockpointId);
            AppendContent(content, nameof(includeCharges), includeCharges);
            AppendContent(content, nameof(chargesColumnName), chargesColumnName);
            AppendContent(content, nameof(includeDeleted), includeDeleted);
            AppendContent(content, nameof(currentAssignment), currentAssignment);
            AppendContent(content, nameof(maxRows), maxRows);

            string actionName = nameof(GetWorkOrdersViewBySearchCriteria);

            return await SendRequestReturnDataSetAsync(actionName, content, true);
        }

        /// <summary>
        /// Uses SendRequestReturnDataTable, so the result is one DataTable rather than a DataSet.
        /// Despite the singular name, nothing here limits the table to a single row.
        /// </summary>
        public DataTable GetRowByServiceRequestId(string orgId, Guid serviceRequestId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(serviceRequestId), serviceRequestId);

            string actionName = nameof(GetRowByServiceRequestId);

            return SendRequestReturnDataTable(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetRowByServiceRequestId. It uses SendRequestReturnDataTableAsync.
        /// </summary>
        public async Task<DataTable> GetRowByServiceRequestIdAsync(string orgId, Guid serviceRequestId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(serviceRequestId), serviceRequestId);

            string actionName = nameof(GetRowByServiceRequestId);

            return await SendRequestReturnDataTableAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Returns one ServiceRequestDto typed by SendRequest&lt;T&gt;. Its keys "p" and
        /// "serviceRequestId" are literals, and its action name comes from nameof.
        /// </summary>
        public ServiceRequestDto GetServiceRequestByServiceRequestId(Principal p, Guid serviceRequestId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "serviceRequestId", serviceRequestId);

            string actionName = nameof(GetServiceRequestByServiceRequestId);

            return SendRequest<ServiceRequestDto>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetServiceRequestByServiceRequestId.
        /// </summary>
        public async Task<ServiceRequestDto> GetServiceRequestByServiceRequestIdAsync(Principal p, Guid serviceRequestId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "serviceRequestId", serviceRequestId);

            string actionName = nameof(GetServiceRequestByServiceRequestId);

            return await SendRequestAsync<ServiceRequestDto>(actionName, content, true);
        }

        /// <summary>
        /// Transfers view as a DataSet. workOrderId is nullable and forwarded unchanged when null.
        /// </summary>
        public DataSet GetWorkOrderTransfersViewByWorkOrderId(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetWorkOrderTransfersViewByWorkOrderId);

            return SendRequestReturnDataSet(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetWorkOrderTransfersViewByWorkOrderId.
        /// </summary>
        public async Task<DataSet> GetWorkOrderTransfersViewByWorkOrderIdAsync(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetWorkOrderTransfersViewByWorkOrderId);

            return await SendRequestReturnDataSetAsync(actionName, content, true);
        }

        /// <summary>
        /// List form of the transfers lookup. It takes a Principal instead of orgId and types the
        /// reply as a List of WorkOrderTransferDto.
        /// </summary>
        public List<WorkOrderTransferDto> GetWorkOrderTransferListByWorkOrderId(Principal p, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "workOrderId", workOrderId);

            string actionName = nameof(GetWorkOrderTransferListByWorkOrderId);

            return SendRequest<List<WorkOrderTransferDto>>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetWorkOrderTransferListByWorkOrderId.
        /// </summary>
        public async Task<List<WorkOrderTransferDto>> GetWorkOrderTransferListByWorkOrderIdAsync(Principal p, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "workOrderId", workOrderId);

            string actionName = nameof(GetWorkOrderTransferListByWorkOrderId);

            return await SendRequestAsync<List<WorkOrderTransferDto>>(actionName, content, true);
        }

        /// <summary>
        /// Sends a work order id and a transfer id with the Principal under AddWorkOrderTransfer
        /// and returns nothing. This class keeps no record of earlier calls, so sending the same
        /// pair twice produces two identical requests.
        /// </summary>
        public void AddWorkOrderTransfer(Principal p, Guid workOrderId, Guid transferId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(workOrderId), workOrderId);
            AppendContent(content, nameof(transferId), transferId);

            string actionName = nameof(AddWorkOrderTransfer);

            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async twin of AddWorkOrderTransfer. It sends the keys "p", "workOrderId" and
        /// "transferId".
        /// </summary>
        public async Task AddWorkOrderTransferAsync(Principal p, Guid workOrderId, Guid transferId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(workOrderId), workOrderId);
            AppendContent(content, nameof(transferId), transferId);

            string actionName = nameof(AddWorkOrderTransfer);

            await SendRequestAsync(actionName, content, true);
        }

        /// <summary>
        /// Sends workOrderId alone, with no organization id or Principal, unlike most reads in this
        /// class. The result arrives as a DataTable.
        /// </summary>
        public DataTable GetServiceTasksByWorkOrderId(Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetServiceTasksByWorkOrderId);

            return SendRequestReturnDataTable(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetServiceTasksByWorkOrderId.
        /// </summary>
        public async Task<DataTable> GetServiceTasksByWorkOrderIdAsync(Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetServiceTasksByWorkOrderId);

            return await SendRequestReturnDataTableAsync(actionName, content, true);
        }

        /// <summary>
        /// Same single-key shape as GetServiceTasksByWorkOrderId, but it sends the tasks-performed
        /// action.
        /// </summary>
        public DataTable GetServiceTasksPerformedByWorkOrderId(Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetServiceTasksPerformedByWorkOrderId);

            return SendRequestReturnDataTable(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetServiceTasksPerformedByWorkOrderId.
        /// </summary>
        public async Task<DataTable> GetServiceTasksPerformedByWorkOrderIdAsync(Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetServiceTasksPerformedByWorkOrderId);

            return await SendRequestReturnDataTableAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Appends nothing, so the holder from GetContents goes out without any keyed values. The
        /// request carries only what GetContents itself provides plus the action name.
        /// </summary>
        public List<PriorityLevelDto> GetPriorityLevels()
        {
            var content = GetContents();

            string actionName = nameof(GetPriorityLevels);

            return SendRequest<List<PriorityLevelDto>>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetPriorityLevels. It also sends no keyed values.
        /// </summary>
        public async Task<List<PriorityLevelDto>> GetPriorityLevelsAsync()
        {
            var content = GetContents();

            string actionName = nameof(GetPriorityLevels);

            return await SendRequestAsync<List<PriorityLevelDto>>(actionName, content, true);
        }

        /// <summary>
        /// Sends the source serviceEventId plus optional masterId and itemId, and returns the
        /// ServiceEventDto that SendRequest&lt;ServiceEventDto&gt; yields. No copy is made on this
        /// side; the method only forwards ids and returns the reply.
        /// </summary>
        public ServiceEventDto CopyServiceEventDto(string orgId, Guid serviceEventId, Guid? masterId, Guid? itemId)
        {
            var content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "serviceEventId", serviceEventId);
            AppendContent(content, "masterId", masterId);
            AppendContent(content, "itemId", itemId);

            string actionName = nameof(CopyServiceEventDto);

            return SendRequest<ServiceEventDto>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of CopyServiceEventDto. It uses the same literal keys.
        /// </summary>
        public async Task<ServiceEventDto> CopyServiceEventDtoAsync(string orgId, Guid serviceEventId, Guid? masterId, Guid? itemId)
        {
            var content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "serviceEventId", serviceEventId);
            AppendContent(content, "masterId", masterId);
            AppendContent(content, "itemId", itemId);

            string actionName = nameof(CopyServiceEventDto);

            return await SendRequestAsync<ServiceEventDto>(actionName, content, true);
        }

        /// <summary>
        /// Uses AppendDataSet because the argument is a DataSet. The key is the literal "ds", which
        /// equals nameof(ds) as used by the other DataSet methods, so every DataSet sent from this
        /// class travels under "ds".
        /// </summary>
        public void UpdateCalibrationSpecs(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, "ds", ds);

            string actionName = nameof(UpdateCalibrationSpecs);

            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async twin of UpdateCalibrationSpecs.
        /// </summary>
        public async Task UpdateCalibrationSpecsAsync(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, "ds", ds);

            string actionName = nameof(UpdateCalibrationSpecs);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Sends the calibration spec list, the Principal and a masterId. The list is appended
        /// whole, so one request carries every element, or none if the list is empty.
        /// </summary>
        public void SaveCalibrationSpecsList(Principal p, List<CalibrationSpecDto> calibrationSpecList, Guid masterId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(calibrationSpecList), calibrationSpecList);
            AppendContent(content, nameof(masterId), masterId);

            string actionName = nameof(SaveCalibrationSpecsList);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of SaveCalibrationSpecsList.
        /// </summary>
        public async Task SaveCalibrationSpecsListAsync(Principal p, List<CalibrationSpecDto> calibrationSpecList, Guid masterId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(calibrationSpecList), calibrationSpecList);
            AppendContent(content, nameof(masterId), masterId);

            string actionName = nameof(SaveCalibrationSpecsList);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// DataSet update for service tasks. It has the same shape as the other Update methods: a
        /// single "ds" key through AppendDataSet and no return value.
        /// </summary>
        public void UpdateServiceTasks(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateServiceTasks);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of UpdateServiceTasks.
        /// </summary>
        public async Task UpdateServiceTasksAsync(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateServiceTasks);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Its keys differ from the sibling list savers. The Principal goes under "principal"
        /// rather than "p", and nameof(WorkOrderId) yields "WorkOrderId" with a capital W, because
        /// nameof copies each parameter's exact spelling. Renaming either parameter to match the
        /// other methods would change what the service receives.
        /// </summary>
        public void ServiceTasksSaveList(Principal principal, List<ServiceTasksDto> serviceTasks, Guid WorkOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(principal), principal);
            AppendContent(content, nameof(serviceTasks), serviceTasks);
            // Sends the key "WorkOrderId". Compare "workOrderId" in ServiceTasksPerformedSaveList.
            AppendContent(content, nameof(WorkOrderId), WorkOrderId);

            string actionName = nameof(ServiceTasksSaveList);

            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async twin of ServiceTasksSaveList. It sends the same "principal" and "WorkOrderId"
        /// keys.
        /// </summary>
        public async Task ServiceTasksSaveListAsync(Principal principal, List<ServiceTasksDto> serviceTasks, Guid WorkOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(principal), principal);
            AppendContent(content, nameof(serviceTasks), serviceTasks);
            AppendContent(content, nameof(WorkOrderId), WorkOrderId);

            string actionName = nameof(ServiceTasksSaveList);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// DataSet update for performed service tasks. It uses the literal key "ds".
        /// </summary>
        public void UpdateServiceTasksPerformed(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, "ds", ds);

            string actionName = nameof(UpdateServiceTasksPerformed);

            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async twin of UpdateServiceTasksPerformed.
        /// </summary>
        public async Task UpdateServiceTasksPerformedAsync(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, "ds", ds);

            string actionName = nameof(UpdateServiceTasksPerformed);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Sends the performed-task list with "p" and "workOrderId" keys. These are lower-case,
        /// unlike the keys of ServiceTasksSaveList.
        /// </summary>
        public void ServiceTasksPerformedSaveList(Principal p, List<ServiceTasksPerformedDto> serviceTasksPerformed, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(serviceTasksPerformed), serviceTasksPerformed);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(ServiceTasksPerformedSaveList);

            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async twin of ServiceTasksPerformedSaveList.
        /// </summary>
        public async Task ServiceTasksPerformedSaveListAsync(Principal p, List<ServiceTasksPerformedDto> serviceTasksPerformed, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(serviceTasksPerformed), serviceTasksPerformed);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(ServiceTasksPerformedSaveList);

            await SendRequestAsync(actionName, content, true);
        }

        /// <summary>
        /// Looks calibration specs up by masterId rather than by work order. The keys are literals,
        /// and the reply is typed as a List of CalibrationSpecDto.
        /// </summary>
        public List<CalibrationSpecDto> GetCalibrationsSpecsByMasterId(string orgId, Guid masterId)
        {
            var content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "masterId", masterId);

            string actionName = nameof(GetCalibrationsSpecsByMasterId);

            return SendRequest<List<CalibrationSpecDto>>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetCalibrationsSpecsByMasterId.
        /// </summary>
        public async Task<List<CalibrationSpecDto>> GetCalibrationsSpecsByMasterIdAsync(string orgId, Guid masterId)
        {
            var content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "masterId", masterId);

            string actionName = nameof(GetCalibrationsSpecsByMasterId);

            return await SendRequestAsync<List<CalibrationSpecDto>>(actionName, content, true);
        }

        /// <summary>
        /// Returns the bool from SendRequest&lt;bool&gt; for one calibration spec id. This method
        /// adds nothing of its own to how that bool is produced.
        /// </summary>
        public bool DeleteCalibrationSpec(string orgId, Guid calibrationSpecId)
        {
            var content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "calibrationSpecId", calibrationSpecId);

            string actionName = nameof(DeleteCalibrationSpec);

            return SendRequest<bool>(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of DeleteCalibrationSpec.
        /// </summary>
        public async Task<bool> DeleteCalibrationSpecAsync(string orgId, Guid calibrationSpecId)
        {
            var content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "calibrationSpecId", calibrationSpecId);

            string actionName = nameof(DeleteCalibrationSpec);

            return await SendRequestAsync<bool>(actionName, content, true);
        }
        
        /// <summary>
        /// Returns a strongly typed table from the dsCalibrationTasks data set. It goes through the
        /// generic SendRequest&lt;T&gt; rather than SendRequestReturnDataTable, so turning the
        /// reply into that table type is left to the base class's generic path.
        /// </summary>
        public dsCalibrationTasks.CalibrationTasksDataTable GetCalibrationTasksByWorkOrderId(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetCalibrationTasksByWorkOrderId);

            return SendRequest<dsCalibrationTasks.CalibrationTasksDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetCalibrationTasksByWorkOrderId.
        /// </summary>
        public async Task<dsCalibrationTasks.CalibrationTasksDataTable> GetCalibrationTasksByWorkOrderIdAsync(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetCalibrationTasksByWorkOrderId);

            return await SendRequestAsync<dsCalibrationTasks.CalibrationTasksDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// DataSet update for calibration tasks, sent under the "ds" key.
        /// </summary>
        public void UpdateCalibrationTasks(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateCalibrationTasks);

            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async twin of UpdateCalibrationTasks.
        /// </summary>
        public async Task UpdateCalibrationTasksAsync(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateCalibrationTasks);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Sends the calibration task list for one work order, with the Principal under "p".
        /// </summary>
        public void SaveCalibrationTaskList(Principal p, List<CalibrationTaskDto> calibrationTaskList, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(calibrationTaskList), calibrationTaskList);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(SaveCalibrationTaskList);

            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async twin of SaveCalibrationTaskList.
        /// </summary>
        public async Task SaveCalibrationTaskListAsync(Principal p, List<CalibrationTaskDto> calibrationTaskList, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(calibrationTaskList), calibrationTaskList);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(SaveCalibrationTaskList);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// The list key is "calibrationTaskPerformedLists", spelled exactly as the parameter,
        /// because nameof copies the parameter name.
        /// </summary>
        public void SaveCalibrationTasksPerformedList(Principal p, List<CalibrationTaskPerformedDto> calibrationTaskPerformedLists, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(calibrationTaskPerformedLists), calibrationTaskPerformedLists);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(SaveCalibrationTasksPerformedList);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of SaveCalibrationTasksPerformedList.
        /// </summary>
        public async Task SaveCalibrationTasksPerformedListAsync(Principal p, List<CalibrationTaskPerformedDto> calibrationTaskPerformedLists, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(calibrationTaskPerformedLists), calibrationTaskPerformedLists);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(SaveCalibrationTasksPerformedList);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Typed-table read through SendRequest&lt;T&gt;. Like the calibration tasks read, it takes
        /// a nullable workOrderId and forwards null unchanged.
        /// </summary>
        public dsCalibrationTasksPerformed.CalibrationTasksPerformedDataTable GetCalibrationTasksPerformedByWorkOrderId(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetCalibrationTasksPerformedByWorkOrderId);

            return SendRequest<dsCalibrationTasksPerformed.CalibrationTasksPerformedDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetCalibrationTasksPerformedByWorkOrderId.
        /// </summary>
        public async Task<dsCalibrationTasksPerformed.CalibrationTasksPerformedDataTable> GetCalibrationTasksPerformedByWorkOrderIdAsync(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetCalibrationTasksPerformedByWorkOrderId);

            return await SendRequestAsync<dsCalibrationTasksPerformed.CalibrationTasksPerformedDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// DataSet update for performed calibration tasks.
        /// </summary>
        public void UpdateCalibrationTasksPerformed(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateCalibrationTasksPerformed);

            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async twin of UpdateCalibrationTasksPerformed.
        /// </summary>
        public async Task UpdateCalibrationTasksPerformedAsync(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateCalibrationTasksPerformed);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Typed inspection tasks table through SendRequest&lt;T&gt;. It is keyed by orgId and a
        /// nullable workOrderId.
        /// </summary>
        public dsInspectionTasks.InspectionTasksDataTable GetInspectionTasksByWorkOrderId(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetInspectionTasksByWorkOrderId);

            return SendRequest<dsInspectionTasks.InspectionTasksDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetInspectionTasksByWorkOrderId.
        /// </summary>
        public async Task<dsInspectionTasks.InspectionTasksDataTable> GetInspectionTasksByWorkOrderIdAsync(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetInspectionTasksByWorkOrderId);

            return await SendRequestAsync<dsInspectionTasks.InspectionTasksDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// DataSet update for inspection tasks under the "ds" key.
        /// </summary>
        public void UpdateInspectionTasks(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateInspectionTasks);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of UpdateInspectionTasks.
        /// </summary>
        public async Task UpdateInspectionTasksAsync(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateInspectionTasks);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Sends the inspection task list under the key "inspectionTasksList", with "p" and
        /// "workOrderId" alongside it.
        /// </summary>
        public void SaveInspectionTasksLists(Principal p, List<InspectionTaskDto> inspectionTasksList, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(inspectionTasksList), inspectionTasksList);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(SaveInspectionTasksLists);

            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async twin of SaveInspectionTasksLists.
        /// </summary>
        public async Task SaveInspectionTasksListsAsync(Principal p, List<InspectionTaskDto> inspectionTasksList, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(inspectionTasksList), inspectionTasksList);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(SaveInspectionTasksLists);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Sends performed inspection tasks under the key "inspectionTasksPerformedLists", the
        /// parameter's own spelling.
        /// </summary>
        public void SaveInspectionTasksPerformedList(Principal p, List<InspectionTaskPerformedDto> inspectionTasksPerformedLists, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(inspectionTasksPerformedLists), inspectionTasksPerformedLists);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(SaveInspectionTasksPerformedList);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of SaveInspectionTasksPerformedList.
        /// </summary>
        public async Task SaveInspectionTasksPerformedListAsync(Principal p, List<InspectionTaskPerformedDto> inspectionTasksPerformedLists, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(inspectionTasksPerformedLists), inspectionTasksPerformedLists);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(SaveInspectionTasksPerformedList);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Typed performed inspection tasks table through SendRequest&lt;T&gt;.
        /// </summary>
        public dsInspectionTasksPerformed.InspectionTasksPerformedDataTable GetInspectionTasksPerformedByWorkOrderId(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetInspectionTasksPerformedByWorkOrderId);

            return SendRequest<dsInspectionTasksPerformed.InspectionTasksPerformedDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetInspectionTasksPerformedByWorkOrderId.
        /// </summary>
        public async Task<dsInspectionTasksPerformed.InspectionTasksPerformedDataTable> GetInspectionTasksPerformedByWorkOrderIdAsync(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetInspectionTasksPerformedByWorkOrderId);

            return await SendRequestAsync<dsInspectionTasksPerformed.InspectionTasksPerformedDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// DataSet update for performed inspection tasks.
        /// </summary>
        public void UpdateInspectionTasksPerformed(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateInspectionTasksPerformed);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of UpdateInspectionTasksPerformed.
        /// </summary>
        public async Task UpdateInspectionTasksPerformedAsync(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateInspectionTasksPerformed);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Takes a non-nullable workOrderId, unlike the nullable ids of the task reads, so a value
        /// is always sent. The reply is typed as the dsServiceRequests table.
        /// </summary>
        public dsServiceRequests.ServiceRequestsDataTable GetServiceRequestsByWorkOrderId(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetServiceRequestsByWorkOrderId);

            return SendRequest<dsServiceRequests.ServiceRequestsDataTable>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetServiceRequestsByWorkOrderId.
        /// </summary>
        public async Task<dsServiceRequests.ServiceRequestsDataTable> GetServiceRequestsByWorkOrderIdAsync(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetServiceRequestsByWorkOrderId);

            return await SendRequestAsync<dsServiceRequests.ServiceRequestsDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// Returns the same typed table as GetServiceRequestsByWorkOrderId but looks it up by
        /// serviceRequestId, with literal keys.
        /// </summary>
        public dsServiceRequests.ServiceRequestsDataTable GetServiceRequestsByServiceRequestId(string orgId, Guid serviceRequestId)
        {
            var content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "serviceRequestId", serviceRequestId);

            string actionName = nameof(GetServiceRequestsByServiceRequestId);

            return SendRequest<dsServiceRequests.ServiceRequestsDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetServiceRequestsByServiceRequestId.
        /// </summary>
        public async Task<dsServiceRequests.ServiceRequestsDataTable> GetServiceRequestsByServiceRequestIdAsync(string orgId, Guid serviceRequestId)
        {
            var content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "serviceRequestId", serviceRequestId);

            string actionName = nameof(GetServiceRequestsByServiceRequestId);
            return await SendRequestAsync<dsServiceRequests.ServiceRequestsDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// DataSet update for service requests, using the literal key "ds".
        /// </summary>
        public void UpdateServiceRequests(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, "ds", ds);

            string actionName = nameof(UpdateServiceRequests);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of UpdateServiceRequests.
        /// </summary>
        public async Task UpdateServiceRequestsAsync(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, "ds", ds);

            string actionName = nameof(UpdateServiceRequests);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Sends a list of ServiceRequestDto under the key "requests".
        /// </summary>
        public void SaveServiceRequestList(Principal p, List<ServiceRequestDto> requests)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(requests), requests);

            string actionName = nameof(SaveServiceRequestList);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of SaveServiceRequestList.
        /// </summary>
        public async Task SaveServiceRequestListAsync(Principal p, List<ServiceRequestDto> requests)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(requests), requests);

            string actionName = nameof(SaveServiceRequestList);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Sends a single ServiceRequestDto, but under the key "requests", because that is the
        /// parameter's name. SaveServiceRequestList uses the same key for a whole list, so the two
        /// requests differ only in their action name and in the value's shape.
        /// </summary>
        public void SaveServiceRequest(Principal p, ServiceRequestDto requests)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(requests), requests);

            string actionName = nameof(SaveServiceRequest);

            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async twin of SaveServiceRequest.
        /// </summary>
        public async Task SaveServiceRequestAsync(Principal p, ServiceRequestDto requests)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(requests), requests);

            string actionName = nameof(SaveServiceRequest);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Reads one work order's typed table from dsWorkOrders through SendRequest&lt;T&gt;.
        /// </summary>
        public dsWorkOrders.WorkOrdersDataTable GetWorkOrdersByWorkOrderId(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetWorkOrdersByWorkOrderId);

            return SendRequest<dsWorkOrders.WorkOrdersDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetWorkOrdersByWorkOrderId.
        /// </summary>
        public async Task<dsWorkOrders.WorkOrdersDataTable> GetWorkOrdersByWorkOrderIdAsync(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetWorkOrdersByWorkOrderId);

            return await SendRequestAsync<dsWorkOrders.WorkOrdersDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// Sends the same fields as Save plus modifiedById, modifiedBy and modifiedOn, twenty-one
        /// keyed values in all, under the UpdateWorkOrder action. The three modification values are
        /// appended between createdOn and completedById. The creation values are still sent, so an
        /// update carries them as well.
        /// </summary>
        public void UpdateWorkOrder(Guid workOrderId, string organizationId, int number, Guid serviceRequestId, string instructions, Guid? assignedToId, DateTime? scheduledDate, Guid? defaultServiceClassId, Guid? defaultCostCenterId, Guid? defaultCostCodeId, Guid createdById, string createdBy, DateTime createdOn, Guid modifiedById, string modifiedBy, DateTime modifiedOn, Guid? completedById, DateTime? completedOn, string completedNote, string poNumber, string meterLevel)
        {
            var content = GetContents();
            AppendContent(content, nameof(workOrderId), workOrderId);
            AppendContent(content, nameof(organizationId), organizationId);
            AppendContent(content, nameof(number), number);
            AppendContent(content, nameof(serviceRequestId), serviceRequestId);
            AppendContent(content, nameof(instructions), instructions);
            AppendContent(content, nameof(assignedToId), assignedToId);
            AppendContent(content, nameof(scheduledDate), scheduledDate);
            AppendContent(content, nameof(defaultServiceClassId), defaultServiceClassId);
            AppendContent(content, nameof(defaultCostCenterId), defaultCostCenterId);
            AppendContent(content, nameof(defaultCostCodeId), defaultCostCodeId);
            AppendContent(content, nameof(createdById), createdById);
            AppendContent(content, nameof(createdBy), createdBy);
            AppendContent(content, nameof(createdOn), createdOn);
            // First of the three values that Save does not send.
            AppendContent(content, nameof(modifiedById), modifiedById);
            AppendContent(content, nameof(modifiedBy), modifiedBy);
            AppendContent(content, nameof(modifiedOn), modifiedOn);
            AppendContent(content, nameof(completedById), completedById);
            AppendContent(content, nameof(completedOn), completedOn);
            AppendContent(content, nameof(completedNote), completedNote);
            AppendContent(content, nameof(poNumber), poNumber);
            AppendContent(content, nameof(meterLevel), meterLevel);
            
            string actionName = nameof(UpdateWorkOrder);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of UpdateWorkOrder. It sends the same twenty-one keys in the same order.
        /// </summary>
        public async Task UpdateWorkOrderAsync(Guid workOrderId, string organizationId, int number, Guid serviceRequestId, string instructions, Guid? assignedToId, DateTime? scheduledDate, Guid? defaultServiceClassId, Guid? defaultCostCenterId, Guid? defaultCostCodeId, Guid createdById, string createdBy, DateTime createdOn, Guid modifiedById, string modifiedBy, DateTime modifiedOn, Guid? completedById, DateTime? completedOn, string completedNote, string poNumber, string meterLevel)
        {
            var content = GetContents();
            AppendContent(content, nameof(workOrderId), workOrderId);
            AppendContent(content, nameof(organizationId), organizationId);
            AppendContent(content, nameof(number), number);
            AppendContent(content, nameof(serviceRequestId), serviceRequestId);
            AppendContent(content, nameof(instructions), instructions);
            AppendContent(content, nameof(assignedToId), assignedToId);
            AppendContent(content, nameof(scheduledDate), scheduledDate);
            AppendContent(content, nameof(defaultServiceClassId), defaultServiceClassId);
            AppendContent(content, nameof(defaultCostCenterId), defaultCostCenterId);
            AppendContent(content, nameof(defaultCostCodeId), defaultCostCodeId);
            AppendContent(content, nameof(createdById), createdById);
            AppendContent(content, nameof(createdBy), createdBy);
            AppendContent(content, nameof(createdOn), createdOn);
            AppendContent(content, nameof(modifiedById), modifiedById);
            AppendContent(content, nameof(modifiedBy), modifiedBy);
            AppendContent(content, nameof(modifiedOn), modifiedOn);
            AppendContent(content, nameof(completedById), completedById);
            AppendContent(content, nameof(completedOn), completedOn);
            AppendContent(content, nameof(completedNote), completedNote);
            AppendContent(content, nameof(poNumber), poNumber);
            AppendContent(content, nameof(meterLevel), meterLevel);

            string actionName = nameof(UpdateWorkOrder);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Returns the whole dsServiceRequestStatusesView data set type through
        /// SendRequest&lt;T&gt; rather than a plain DataSet from SendRequestReturnDataSet. It is
        /// keyed only by orgId.
        /// </summary>
        public dsServiceRequestStatusesView GetServiceRequestStatusesView(string orgId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);

            string actionName = nameof(GetServiceRequestStatusesView);

            return SendRequest<dsServiceRequestStatusesView>(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetServiceRequestStatusesView.
        /// </summary>
        public async Task<dsServiceRequestStatusesView> GetServiceRequestStatusesViewAsync(string orgId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);

            string actionName = nameof(GetServiceRequestStatusesView);

            return await SendRequestAsync<dsServiceRequestStatusesView>(actionName, content, true);
        }
        
        /// <summary>
        /// Typed work order charges table for one work order, read through SendRequest&lt;T&gt;.
        /// </summary>
        public dsWorkOrderCharges.WorkOrderChargesDataTable GetWorkOrderChargesByWorkOrderId(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetWorkOrderChargesByWorkOrderId);

            return SendRequest<dsWorkOrderCharges.WorkOrderChargesDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetWorkOrderChargesByWorkOrderId.
        /// </summary>
        public async Task<dsWorkOrderCharges.WorkOrderChargesDataTable> GetWorkOrderChargesByWorkOrderIdAsync(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetWorkOrderChargesByWorkOrderId);

            return await SendRequestAsync<dsWorkOrderCharges.WorkOrderChargesDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// List form of the charges read. It takes a Principal and returns a List of
        /// WorkOrderChargeDto, the same type that SaveChargeList sends.
        /// </summary>
        public List<WorkOrderChargeDto> GetWorkOrderChargeListByWorkOrderId(Principal p, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetWorkOrderChargeListByWorkOrderId);

            return SendRequest<List<WorkOrderChargeDto>>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetWorkOrderChargeListByWorkOrderId.
        /// </summary>
        public async Task<List<WorkOrderChargeDto>> GetWorkOrderChargeListByWorkOrderIdAsync(Principal p, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetWorkOrderChargeListByWorkOrderId);

            return await SendRequestAsync<List<WorkOrderChargeDto>>(actionName, content, true);
        }
        
        /// <summary>
        /// DataSet update for work order charges.
        /// </summary>
        public void UpdateWorkOrderCharges(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateWorkOrderCharges);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of UpdateWorkOrderCharges.
        /// </summary>
        public async Task UpdateWorkOrderChargesAsync(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateWorkOrderCharges);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Typed required-parts table, keyed by orgId and a nullable workOrderId.
        /// </summary>
        public dsWorkOrderRequiredParts.WorkOrderRequiredPartsDataTable GetWorkOrderRequiredPartsByWorkOrderId(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetWorkOrderRequiredPartsByWorkOrderId);

            return SendRequest<dsWorkOrderRequiredParts.WorkOrderRequiredPartsDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetWorkOrderRequiredPartsByWorkOrderId.
        /// </summary>
        public async Task<dsWorkOrderRequiredParts.WorkOrderRequiredPartsDataTable> GetWorkOrderRequiredPartsByWorkOrderIdAsync(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetWorkOrderRequiredPartsByWorkOrderId);

            return await SendRequestAsync<dsWorkOrderRequiredParts.WorkOrderRequiredPartsDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// DataSet update for required parts.
        /// </summary>
        public void UpdateWorkOrderRequiredParts(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateWorkOrderRequiredParts);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of UpdateWorkOrderRequiredParts.
        /// </summary>
        public async Task UpdateWorkOrderRequiredPartsAsync(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateWorkOrderRequiredParts);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Typed required-tools table, keyed by orgId and a nullable workOrderId.
        /// </summary>
        public dsWorkOrderRequiredTools.WorkOrderRequiredToolsDataTable GetWorkOrderRequiredToolsByWorkOrderId(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetWorkOrderRequiredToolsByWorkOrderId);

            return SendRequest<dsWorkOrderRequiredTools.WorkOrderRequiredToolsDataTable>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetWorkOrderRequiredToolsByWorkOrderId.
        /// </summary>
        public async Task<dsWorkOrderRequiredTools.WorkOrderRequiredToolsDataTable> GetWorkOrderRequiredToolsByWorkOrderIdAsync(string orgId, Guid? workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetWorkOrderRequiredToolsByWorkOrderId);

            return await SendRequestAsync<dsWorkOrderRequiredTools.WorkOrderRequiredToolsDataTable>(actionName, content, true);
        }
        
        /// <summary>
        /// DataSet update for required tools.
        /// </summary>
        public void UpdateWorkOrderRequiredTools(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateWorkOrderRequiredTools);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of UpdateWorkOrderRequiredTools.
        /// </summary>
        public async Task UpdateWorkOrderRequiredToolsAsync(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateWorkOrderRequiredTools);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Sends a whole ServiceEventDto as one value under "serviceEvent", together with orgId.
        /// </summary>
        public void SaveServiceEvent(string orgId, ServiceEventDto serviceEvent)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(serviceEvent), serviceEvent);

            string actionName = nameof(SaveServiceEvent);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of SaveServiceEvent.
        /// </summary>
        public async Task SaveServiceEventAsync(string orgId, ServiceEventDto serviceEvent)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(serviceEvent), serviceEvent);

            string actionName = nameof(SaveServiceEvent);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Sends a whole RecurrenceDto as one value under "recurrence", together with orgId.
        /// </summary>
        public void SaveRecurrence(string orgId, RecurrenceDto recurrence)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(recurrence), recurrence);

            string actionName = nameof(SaveRecurrence);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of SaveRecurrence.
        /// </summary>
        public async Task SaveRecurrenceAsync(string orgId, RecurrenceDto recurrence)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(recurrence), recurrence);

            string actionName = nameof(SaveRecurrence);

            await SendRequestAsync(actionName, content, true);
        }

        /// <summary>
        /// Returns a DataTable for any record id passed in. The id goes under "recordId", and no
        /// type of record is implied by this method.
        /// </summary>
        public DataTable GetEventTriggersByRecordId(string orgId, Guid recordId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(recordId), recordId);

            string actionName = nameof(GetEventTriggersByRecordId);

            return SendRequestReturnDataTable(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetEventTriggersByRecordId.
        /// </summary>
        public async Task<DataTable> GetEventTriggersByRecordIdAsync(string orgId, Guid recordId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(recordId), recordId);

            string actionName = nameof(GetEventTriggersByRecordId);

            return await SendRequestReturnDataTableAsync(actionName, content, true);
        }
        
        /// <summary>
        /// First of three lookups that return a RecurrenceDto. They differ only in the id sent:
        /// recurrenceId here, then serviceEventId, then workOrderId, each under its own key and
        /// action.
        /// </summary>
        public RecurrenceDto GetRecurrenceByRecurrenceId(string orgId, Guid recurrenceId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(recurrenceId), recurrenceId);

            string actionName = nameof(GetRecurrenceByRecurrenceId);

            return SendRequest<RecurrenceDto>(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetRecurrenceByRecurrenceId.
        /// </summary>
        public async Task<RecurrenceDto> GetRecurrenceByRecurrenceIdAsync(string orgId, Guid recurrenceId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(recurrenceId), recurrenceId);

            string actionName = nameof(GetRecurrenceByRecurrenceId);

            return await SendRequestAsync<RecurrenceDto>(actionName, content, true);
        }
        
        /// <summary>
        /// Looks up a recurrence by serviceEventId.
        /// </summary>
        public RecurrenceDto GetRecurrenceByServiceEventId(string orgId, Guid serviceEventId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(serviceEventId), serviceEventId);

            string actionName = nameof(GetRecurrenceByServiceEventId);

            return SendRequest<RecurrenceDto>(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetRecurrenceByServiceEventId.
        /// </summary>
        public async Task<RecurrenceDto> GetRecurrenceByServiceEventIdAsync(string orgId, Guid serviceEventId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(serviceEventId), serviceEventId);

            string actionName = nameof(GetRecurrenceByServiceEventId);

            return await SendRequestAsync<RecurrenceDto>(actionName, content, true);
        }
        
        /// <summary>
        /// Looks up a recurrence by workOrderId.
        /// </summary>
        public RecurrenceDto GetRecurrenceByWorkOrderId(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetRecurrenceByWorkOrderId);

            return SendRequest<RecurrenceDto>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetRecurrenceByWorkOrderId.
        /// </summary>
        public async Task<RecurrenceDto> GetRecurrenceByWorkOrderIdAsync(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetRecurrenceByWorkOrderId);

            return await SendRequestAsync<RecurrenceDto>(actionName, content, true);
        }
        
        /// <summary>
        /// Appends the Principal third, after orgId and serviceEventId, rather than first as most
        /// methods here do. The keys sent are "orgId", "serviceEventId" and "p", and nothing is
        /// returned.
        /// </summary>
        public void DeleteServiceEvent(string orgId, Guid serviceEventId, Principal p)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(serviceEventId), serviceEventId);
            AppendContent(content, nameof(p), p);

            string actionName = nameof(DeleteServiceEvent);

            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async twin of DeleteServiceEvent. It appends in the same order.
        /// </summary>
        public async Task DeleteServiceEventAsync(string orgId, Guid serviceEventId, Principal p)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(serviceEventId), serviceEventId);
            AppendContent(content, nameof(p), p);

            string actionName = nameof(DeleteServiceEvent);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// modelId is required and itemId is optional. A null itemId is appended as null rather
        /// than left out.
        /// </summary>
        public DataTable GetServiceEventsByModelAndItem(string orgId, Guid modelId, Guid? itemId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(modelId), modelId);
            AppendContent(content, nameof(itemId), itemId);

            string actionName = nameof(GetServiceEventsByModelAndItem);

            return SendRequestReturnDataTable(actionName, content, true);
        }
                
        /// <summary>
        /// Async twin of GetServiceEventsByModelAndItem.
        /// </summary>
        public async Task<DataTable> GetServiceEventsByModelAndItemAsync(string orgId, Guid modelId, Guid? itemId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(modelId), modelId);
            AppendContent(content, nameof(itemId), itemId);

            string actionName = nameof(GetServiceEventsByModelAndItem);

            return await SendRequestReturnDataTableAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Service events for one work order, returned as a DataTable.
        /// </summary>
        public DataTable GetServiceEventsByWorkOrderId(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetServiceEventsByWorkOrderId);

            return SendRequestReturnDataTable(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetServiceEventsByWorkOrderId.
        /// </summary>
        public async Task<DataTable> GetServiceEventsByWorkOrderIdAsync(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetServiceEventsByWorkOrderId);

            return await SendRequestReturnDataTableAsync(actionName, content, true);
        }
        
        /// <summary>
        /// DataSet view of service events by masterId, with an optional itemId.
        /// </summary>
        public DataSet GetServiceEventsView(string orgId, Guid masterId, Guid? itemId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(masterId), masterId);
            AppendContent(content, nameof(itemId), itemId);

            string actionName = nameof(GetServiceEventsView);

            return SendRequestReturnDataSet(actionName, content, true);
        }
                
        /// <summary>
        /// Async twin of GetServiceEventsView.
        /// </summary>
        public async Task<DataSet> GetServiceEventsViewAsync(string orgId, Guid masterId, Guid? itemId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(masterId), masterId);
            AppendContent(content, nameof(itemId), itemId);

            string actionName = nameof(GetServiceEventsView);

            return await SendRequestReturnDataSetAsync(actionName, content, true);
        }
        
        /// <summary>
        /// List form of GetServiceEventsView. It takes a Principal instead of orgId and types the
        /// reply as a List of ServiceEventDto.
        /// </summary>
        public List<ServiceEventDto> GetServiceEventsList(Principal p, Guid masterId, Guid? itemId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(masterId), masterId);
            AppendContent(content, nameof(itemId), itemId);

            string actionName = nameof(GetServiceEventsList);

            return SendRequest<List<ServiceEventDto>>(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetServiceEventsList.
        /// </summary>
        public async Task<List<ServiceEventDto>> GetServiceEventsListAsync(Principal p, Guid masterId, Guid? itemId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(masterId), masterId);
            AppendContent(content, nameof(itemId), itemId);

            string actionName = nameof(GetServiceEventsList);

            return await SendRequestAsync<List<ServiceEventDto>>(actionName, content, true);
        }
        
        /// <summary>
        /// Only reads: it returns a DataSet and sends no delete action itself.
        /// </summary>
        public DataSet GetServiceRequestsViewToDeleteByItemId(string orgId, Guid itemId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(itemId), itemId);

            string actionName = nameof(GetServiceRequestsViewToDeleteByItemId);

            return SendRequestReturnDataSet(actionName, content, true);
        }
                
        /// <summary>
        /// Async twin of GetServiceRequestsViewToDeleteByItemId.
        /// </summary>
        public async Task<DataSet> GetServiceRequestsViewToDeleteByItemIdAsync(string orgId, Guid itemId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(itemId), itemId);

            string actionName = nameof(GetServiceRequestsViewToDeleteByItemId);

            return await SendRequestReturnDataSetAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Appends eight filter values in declaration order. serviceRequested is a free-text string
        /// passed through untrimmed, and isStandalone is a bool? that may be null. Null filters are
        /// forwarded as received.
        /// </summary>
        public DataSet GetServiceRequestsViewBySearch(string orgId, byte? statusId, byte? stateId, Guid? requestedById, DateTime? dateCreatedStart, DateTime? dateCreatedEnd, string serviceRequested, bool? isStandalone)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(statusId), statusId);
            AppendContent(content, nameof(stateId), stateId);
            AppendContent(content, nameof(requestedById), requestedById);
            AppendContent(content, nameof(dateCreatedStart), dateCreatedStart);
            AppendContent(content, nameof(dateCreatedEnd), dateCreatedEnd);
            AppendContent(content, nameof(serviceRequested), serviceRequested);
            AppendContent(content, nameof(isStandalone), isStandalone);

            string actionName = nameof(GetServiceRequestsViewBySearch);

            return SendRequestReturnDataSet(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetServiceRequestsViewBySearch.
        /// </summary>
        public async Task<DataSet> GetServiceRequestsViewBySearchAsync(string orgId, byte? statusId, byte? stateId, Guid? requestedById, DateTime? dateCreatedStart, DateTime? dateCreatedEnd, string serviceRequested, bool? isStandalone)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(statusId), statusId);
            AppendContent(content, nameof(stateId), stateId);
            AppendContent(content, nameof(requestedById), requestedById);
            AppendContent(content, nameof(dateCreatedStart), dateCreatedStart);
            AppendContent(content, nameof(dateCreatedEnd), dateCreatedEnd);
            AppendContent(content, nameof(serviceRequested), serviceRequested);
            AppendContent(content, nameof(isStandalone), isStandalone);

            string actionName = nameof(GetServiceRequestsViewBySearch);

            return await SendRequestReturnDataSetAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Same filters as GetServiceRequestsViewBySearch, but the first key is "p" carrying a
        /// Principal instead of "orgId", and the reply is a List of ServiceRequestDto.
        /// </summary>
        public List<ServiceRequestDto> GetServiceRequestsListBySearch(Principal p, byte? statusId, byte? stateId, Guid? requestedById, DateTime? dateCreatedStart, DateTime? dateCreatedEnd, string serviceRequested, bool? isStandalone)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(statusId), statusId);
            AppendContent(content, nameof(stateId), stateId);
            AppendContent(content, nameof(requestedById), requestedById);
            AppendContent(content, nameof(dateCreatedStart), dateCreatedStart);
            AppendContent(content, nameof(dateCreatedEnd), dateCreatedEnd);
            AppendContent(content, nameof(serviceRequested), serviceRequested);
            AppendContent(content, nameof(isStandalone), isStandalone);

            string actionName = nameof(GetServiceRequestsListBySearch);

            return SendRequest<List<ServiceRequestDto>>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetServiceRequestsListBySearch.
        /// </summary>
        public async Task<List<ServiceRequestDto>> GetServiceRequestsListBySearchAsync(Principal p, byte? statusId, byte? stateId, Guid? requestedById, DateTime? dateCreatedStart, DateTime? dateCreatedEnd, string serviceRequested, bool? isStandalone)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(statusId), statusId);
            AppendContent(content, nameof(stateId), stateId);
            AppendContent(content, nameof(requestedById), requestedById);
            AppendContent(content, nameof(dateCreatedStart), dateCreatedStart);
            AppendContent(content, nameof(dateCreatedEnd), dateCreatedEnd);
            AppendContent(content, nameof(serviceRequested), serviceRequested);
            AppendContent(content, nameof(isStandalone), isStandalone);

            string actionName = nameof(GetServiceRequestsListBySearch);

            return await SendRequestAsync<List<ServiceRequestDto>>(actionName, content, true);
        }
        
        /// <summary>
        /// DataSet view of one service request by its id.
        /// </summary>
        public DataSet GetServiceRequestsViewByServiceRequestId(string orgId, Guid serviceRequestId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(serviceRequestId), serviceRequestId);

            // nameof with a space before the parenthesis is the same operator and yields
            // "GetServiceRequestsViewByServiceRequestId".
            string actionName = nameof (GetServiceRequestsViewByServiceRequestId);

            return SendRequestReturnDataSet(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetServiceRequestsViewByServiceRequestId.
        /// </summary>
        public async Task<DataSet> GetServiceRequestsViewByServiceRequestIdAsync(string orgId, Guid serviceRequestId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(serviceRequestId), serviceRequestId);

            string actionName = nameof(GetServiceRequestsViewByServiceRequestId);

            return await SendRequestReturnDataSetAsync(actionName, content, true);
        }
        
        /// <summary>
        /// First of three DataTable reads with the same two keys, orgId and workOrderId. They
        /// differ only in action name: calibration, inspection and service.
        /// </summary>
        public DataTable GetTasksCalibration(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetTasksCalibration);

            return SendRequestReturnDataTable(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetTasksCalibration.
        /// </summary>
        public async Task<DataTable> GetTasksCalibrationAsync(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetTasksCalibration);

            return await SendRequestReturnDataTableAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Inspection variant of the three task reads.
        /// </summary>
        public DataTable GetTasksInspection(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetTasksInspection);

            return SendRequestReturnDataTable(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetTasksInspection.
        /// </summary>
        public async Task<DataTable> GetTasksInspectionAsync(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetTasksInspection);

            return await SendRequestReturnDataTableAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Service variant of the three task reads.
        /// </summary>
        public DataTable GetTasksService(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetTasksService);

            return SendRequestReturnDataTable(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetTasksService.
        /// </summary>
        public async Task<DataTable> GetTasksServiceAsync(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetTasksService);

            return await SendRequestReturnDataTableAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Required parts data for one work order, returned as a DataTable.
        /// </summary>
        public DataTable GetPartsRequiredData(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetPartsRequiredData);

            return SendRequestReturnDataTable(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetPartsRequiredData.
        /// </summary>
        public async Task<DataTable> GetPartsRequiredDataAsync(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetPartsRequiredData);

            return await SendRequestReturnDataTableAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Print data for one work order, returned as a DataTable keyed by orgId and workOrderId.
        /// </summary>
        public DataTable GetWorkOrdersPrintData(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetWorkOrdersPrintData);

            return SendRequestReturnDataTable(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetWorkOrdersPrintData.
        /// </summary>
        public async Task<DataTable> GetWorkOrdersPrintDataAsync(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetWorkOrdersPrintData);

            return await SendRequestReturnDataTableAsync(actionName, content, true);
        }
        
        /// <summary>
        /// DataSet view of used required parts, keyed by orgId.
        /// </summary>
        public DataSet GetRequiredPartsUsedViewByWorkOrderId(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetRequiredPartsUsedViewByWorkOrderId);

            return SendRequestReturnDataSet(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetRequiredPartsUsedViewByWorkOrderId.
        /// </summary>
        public async Task<DataSet> GetRequiredPartsUsedViewByWorkOrderIdAsync(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetRequiredPartsUsedViewByWorkOrderId);

            return await SendRequestReturnDataSetAsync(actionName, content, true);
        }
        
        /// <summary>
        /// List form of the used-parts read. It returns WorkOrderPartDto, the same element type as
        /// GetRequiredPartsListByWorkOrderId, but it builds its keys with nameof rather than
        /// literals.
        /// </summary>
        public List<WorkOrderPartDto> GetRequiredPartsUsedListByWorkOrderId(Principal p, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetRequiredPartsUsedListByWorkOrderId);

            return SendRequest<List<WorkOrderPartDto>>(actionName, content, true);
        }

        /// <summary>
        /// Async twin of GetRequiredPartsUsedListByWorkOrderId.
        /// </summary>
        public async Task<List<WorkOrderPartDto>> GetRequiredPartsUsedListByWorkOrderIdAsync(Principal p, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetRequiredPartsUsedListByWorkOrderId);

            return await SendRequestAsync<List<WorkOrderPartDto>>(actionName, content, true);
        }
        
        /// <summary>
        /// DataSet view of required parts, as opposed to the used-parts view above.
        /// </summary>
        public DataSet GetRequiredPartsViewByWorkOrderId(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetRequiredPartsViewByWorkOrderId);

            return SendRequestReturnDataSet(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of GetRequiredPartsViewByWorkOrderId.
        /// </summary>
        public async Task<DataSet> GetRequiredPartsViewByWorkOrderIdAsync(string orgId, Guid workOrderId)
        {
            var content = GetContents();
            AppendContent(content, nameof(orgId), orgId);
            AppendContent(content, nameof(workOrderId), workOrderId);

            string actionName = nameof(GetRequiredPartsViewByWorkOrderId);

            return await SendRequestReturnDataSetAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Sends one required part as ten keyed values. actualQuantity and estimatedQuantity are
        /// separate ints with no relation checked, so zero, negative values or an actual above the
        /// estimate go through unchanged. masterId is required, while fromId, costCenterId,
        /// costCodeId and serviceClassId may be null.
        /// </summary>
        public void SaveRequiredPart(Guid workOrderRequiredPartId, Guid workOrderId, DateTime createdOn, int actualQuantity, int estimatedQuantity, Guid? costCenterId, Guid? costCodeId, Guid? fromId, Guid masterId, Guid? serviceClassId)
        {
            var content = GetContents();
            AppendContent(content, nameof(workOrderRequiredPartId), workOrderRequiredPartId);
            AppendContent(content, nameof(workOrderId), workOrderId);
            AppendContent(content, nameof(createdOn), createdOn);
            AppendContent(content, nameof(actualQuantity), actualQuantity);
            AppendContent(content, nameof(estimatedQuantity), estimatedQuantity);
            AppendContent(content, nameof(costCenterId), costCenterId);
            AppendContent(content, nameof(costCodeId), costCodeId);
            AppendContent(content, nameof(fromId), fromId);
            AppendContent(content, nameof(masterId), masterId);
            AppendContent(content, nameof(serviceClassId), serviceClassId);

            string actionName = nameof(SaveRequiredPart);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of SaveRequiredPart. It sends the same ten keys.
        /// </summary>
        public async Task SaveRequiredPartAsync(Guid workOrderRequiredPartId, Guid workOrderId, DateTime createdOn, int actualQuantity, int estimatedQuantity, Guid? costCenterId, Guid? costCodeId, Guid? fromId, Guid masterId, Guid? serviceClassId)
        {
            var content = GetContents();
            AppendContent(content, nameof(workOrderRequiredPartId), workOrderRequiredPartId);
            AppendContent(content, nameof(workOrderId), workOrderId);
            AppendContent(content, nameof(createdOn), createdOn);
            AppendContent(content, nameof(actualQuantity), actualQuantity);
            AppendContent(content, nameof(estimatedQuantity), estimatedQuantity);
            AppendContent(content, nameof(costCenterId), costCenterId);
            AppendContent(content, nameof(costCodeId), costCodeId);
            AppendContent(content, nameof(fromId), fromId);
            AppendContent(content, nameof(masterId), masterId);
            AppendContent(content, nameof(serviceClassId), serviceClassId);

            string actionName = nameof(SaveRequiredPart);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Sends a list of WorkOrderPartDto under "requiredParts", with "p".
        /// </summary>
        public void SaveRequiredPartList(Principal p, List<WorkOrderPartDto> requiredParts)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(requiredParts), requiredParts);

            string actionName = nameof(SaveRequiredPartList);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of SaveRequiredPartList.
        /// </summary>
        public async Task SaveRequiredPartListAsync(Principal p, List<WorkOrderPartDto> requiredParts)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(requiredParts), requiredParts);

            string actionName = nameof(SaveRequiredPartList);

            await SendRequestAsync(actionName, content, true);
        }

        /// <summary>
        /// Sends one service task as twelve keyed values, with estimatedHours as a double and
        /// isDone as a bool. The sequence key is "squenceNumber", spelled exactly as the parameter,
        /// because nameof copies the parameter name.
        /// </summary>
        public void SaveServiceTask(Guid serviceTaskId, Guid workOrderId, DateTime createdOn, DateTime modifiedOn, bool isDone, string description, Guid createdById, string createdBy, Guid modifiedById, string modifiedBy, double estimatedHours, int squenceNumber)
        {
            var content = GetContents();
            AppendContent(content, nameof(serviceTaskId), serviceTaskId);
            AppendContent(content, nameof(workOrderId), workOrderId);
            AppendContent(content, nameof(createdOn), createdOn);
            AppendContent(content, nameof(modifiedOn), modifiedOn);
            AppendContent(content, nameof(isDone), isDone);
            AppendContent(content, nameof(description), description);
            AppendContent(content, nameof(createdById), createdById);
            AppendContent(content, nameof(createdBy), createdBy);
            AppendContent(content, nameof(modifiedById), modifiedById);
            AppendContent(content, nameof(modifiedBy), modifiedBy);
            AppendContent(content, nameof(estimatedHours), estimatedHours);
            // Renaming this parameter would change the key sent, for example to "sequenceNumber".
            AppendContent(content, nameof(squenceNumber), squenceNumber);

            string actionName = nameof(SaveServiceTask);

            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async twin of SaveServiceTask. It sends the same twelve keys.
        /// </summary>
        public async Task SaveServiceTaskAsync(Guid serviceTaskId, Guid workOrderId, DateTime createdOn, DateTime modifiedOn, bool isDone, string description, Guid createdById, string createdBy, Guid modifiedById, string modifiedBy, double estimatedHours, int squenceNumber)
        {
            var content = GetContents();
            AppendContent(content, nameof(serviceTaskId), serviceTaskId);
            AppendContent(content, nameof(workOrderId), workOrderId);
            AppendContent(content, nameof(createdOn), createdOn);
            AppendContent(content, nameof(modifiedOn), modifiedOn);
            AppendContent(content, nameof(isDone), isDone);
            AppendContent(content, nameof(description), description);
            AppendContent(content, nameof(createdById), createdById);
            AppendContent(content, nameof(createdBy), createdBy);
            AppendContent(content, nameof(modifiedById), modifiedById);
            AppendContent(content, nameof(modifiedBy), modifiedBy);
            AppendContent(content, nameof(estimatedHours), estimatedHours);
            AppendContent(content, nameof(squenceNumber), squenceNumber);

            string actionName = nameof(SaveServiceTask);

            await SendRequestAsync(actionName, content, true);
        }

        /// <summary>
        /// Sends one required tool: its id, the work order, an isGeneric flag, a masterId and a
        /// requiredQuantity. The quantity is an int forwarded with no range check.
        /// </summary>
        public void SaveRequiredTool(Guid requiredToolId, Guid workOrderId, bool isGeneric, Guid masterId, int requiredQuantity)
        {
            var content = GetContents();
            AppendContent(content, nameof(requiredToolId), requiredToolId);
            AppendContent(content, nameof(workOrderId), workOrderId);
            AppendContent(content, nameof(isGeneric), isGeneric);
            AppendContent(content, nameof(masterId), masterId);
            AppendContent(content, nameof(requiredQuantity), requiredQuantity);

            string actionName = nameof(SaveRequiredTool);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of SaveRequiredTool.
        /// </summary>
        public async Task SaveRequiredToolAsync(Guid requiredToolId, Guid workOrderId, bool isGeneric, Guid masterId, int requiredQuantity)
        {
            var content = GetContents();
            AppendContent(content, nameof(requiredToolId), requiredToolId);
            AppendContent(content, nameof(workOrderId), workOrderId);
            AppendContent(content, nameof(isGeneric), isGeneric);
            AppendContent(content, nameof(masterId), masterId);
            AppendContent(content, nameof(requiredQuantity), requiredQuantity);

            string actionName = nameof(SaveRequiredTool);

            await SendRequestAsync(actionName, content, true);
        }
        
        /// <summary>
        /// Sends a list of WorkOrderToolDto under "requiredTools", with "p".
        /// </summary>
        public void SaveRequiredToolList(Principal p, List<WorkOrderToolDto> requiredTools)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(requiredTools), requiredTools);

            string actionName = nameof(SaveRequiredToolList);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of SaveRequiredToolList.
        /// </summary>
        public async Task SaveRequiredToolListAsync(Principal p, List<WorkOrderToolDto> requiredTools)
        {
            var content = GetContents();
            AppendContent(content, nameof(p), p);
            AppendContent(content, nameof(requiredTools), requiredTools);

            string actionName = nameof(SaveRequiredToolList);

            await SendRequestAsync(actionName, content, true);
        }

        /// <summary>
        /// Has the same shape as the table-specific Update methods, a single "ds" key through
        /// AppendDataSet, but sends the UpdateDataSet action. Which tables it touches depends on
        /// the DataSet's contents and on the service, not on this method.
        /// </summary>
        public void UpdateDataSet(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateDataSet);

            SendRequest(actionName, content, true);
        }
        
        /// <summary>
        /// Async twin of UpdateDataSet. It sends the same key and action.
        /// </summary>
        public async Task UpdateDataSetAsync(DataSet ds)
        {
            var content = GetContents();
            AppendDataSet(content, nameof(ds), ds);

            string actionName = nameof(UpdateDataSet);

            await SendRequestAsync(actionName, content, true);
        }
    }
}
