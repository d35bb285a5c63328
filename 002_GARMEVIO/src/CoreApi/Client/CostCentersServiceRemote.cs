/*
 * Reads and writes cost centers through CostCentersService; each operation comes in a blocking and
 * an awaitable form that build the same content and use the same method name. Most calls append a
 * Principal first and then their data. Save is the exception: in place of a principal it takes a
 * user id, an optional timestamp, several flags and external id values, and it returns the Guid
 * the call yields. Two ways to store one cost center sit side by side: Save with its options and a
 * Guid result, and SaveCostCenter with a principal and no result. SaveList sends many DTOs in one
 * request.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;
using GARMEVIO.Lists.Contracts;
using System.Collections.Generic;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.CoreApi.Client
{
	public class CostCentersServiceRemote : ApiClientBase, ICostCentersService
	{
        #region constructor
        public CostCentersServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "CostCentersService";
        }
        #endregion

        #region GetCostCenterDescription
        public string GetCostCenterDescription(Principal p, Guid id)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<Guid>(content, nameof(id), id);
            string methodName = "GetCostCenterDescription";
            // Only the principal and id are sent, and the reply is taken as a plain string rather
            // than the CostCenterDto that Get asks for.
            return this.SendRequest<string>(methodName, content);
        }
        public async Task<string> GetCostCenterDescriptionAsync(Principal p, Guid id)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<Guid>(content, nameof(id), id);
            string methodName = "GetCostCenterDescription";
            return await this.SendRequestAsync<string>(methodName, content);
        }
        #endregion

        #region Save
        public Guid Save(CostCenterDto cc, Guid userId, DateTime? now, bool makeListVisOnInsert, List<Guid> listVisibilityLocationIds, bool truncateInputs, string externalIdType, string externalId, bool insertActiveOnly)
        {
            var content = GetContents();
            // No Principal is appended in Save; the call is tied to a user only through userId.
            this.AppendContent<CostCenterDto>(content, nameof(cc), cc);
            this.AppendContent<Guid>(content, nameof(userId), userId);
            // now is a DateTime?, and null is appended as null; nothing here replaces it with the
            // current time.
            this.AppendContent<DateTime?>(content, nameof(now), now);
            this.AppendContent<bool>(content, nameof(makeListVisOnInsert), makeListVisOnInsert);
            // The location list is appended whatever makeListVisOnInsert holds, since no branch
            // here skips it when the flag is false.
            this.AppendContent<List<Guid>>(content, nameof(listVisibilityLocationIds), listVisibilityLocationIds);
            this.AppendContent<bool>(content, nameof(truncateInputs), truncateInputs);
            this.AppendContent<string>(content, nameof(externalIdType), externalIdType);
            this.AppendContent<string>(content, nameof(externalId), externalId);
            // All nine arguments are appended in parameter order under their own names, so
            // insertActiveOnly goes under "insertActiveOnly".
            this.AppendContent<bool>(content, nameof(insertActiveOnly), insertActiveOnly);
            string methodName = "Save";
            // Guid is a value type, so the caller of Save never receives null, only whatever Guid
            // SendRequest<Guid> produces.
            return this.SendRequest<Guid>(methodName, content);
        }
        public async Task<Guid> SaveAsync(CostCenterDto cc, Guid userId, DateTime? now, bool makeListVisOnInsert, List<Guid> listVisibilityLocationIds, bool truncateInputs, string externalIdType, string externalId, bool insertActiveOnly)
        {
            var content = GetContents();
            this.AppendContent<CostCenterDto>(content, nameof(cc), cc);
            this.AppendContent<Guid>(content, nameof(userId), userId);
            this.AppendContent<DateTime?>(content, nameof(now), now);
            this.AppendContent<bool>(content, nameof(makeListVisOnInsert), makeListVisOnInsert);
            this.AppendContent<List<Guid>>(content, nameof(listVisibilityLocationIds), listVisibilityLocationIds);
            this.AppendContent<bool>(content, nameof(truncateInputs), truncateInputs);
            this.AppendContent<string>(content, nameof(externalIdType), externalIdType);
            this.AppendContent<string>(content, nameof(externalId), externalId);
            this.AppendContent<bool>(content, nameof(insertActiveOnly), insertActiveOnly);
            string methodName = "Save";
            return await this.SendRequestAsync<Guid>(methodName, content);
        }
        #endregion

        #region Get
        public CostCenterDto Get(Principal p, Guid costCenterId)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<Guid>(content, nameof(costCenterId), costCenterId);
            string methodName = "Get";
            // The key is "costCenterId", while GetCostCenterDescription sends its id under "id",
            // because each key follows its parameter name.
            return this.SendRequest<CostCenterDto>(methodName, content);
        }
        public async Task<CostCenterDto> GetAsync(Principal p, Guid costCenterId)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<Guid>(content, nameof(costCenterId), costCenterId);
            string methodName = "Get";
            return await this.SendRequestAsync<CostCenterDto>(methodName, content);
        }
        #endregion

        #region SaveCostCenter
        public void SaveCostCenter(Principal principal, CostCenterDto costCenter)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(principal), principal);
            this.AppendContent<CostCenterDto>(content, nameof(costCenter), costCenter);
            string methodName = "SaveCostCenter";
            // SaveCostCenter uses the untyped SendRequest, so unlike Save it gives the caller no
            // id back.
            SendRequest(methodName, content);
        }
        public async Task SaveCostCenterAsync(Principal principal, CostCenterDto costCenter)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(principal), principal);
            this.AppendContent<CostCenterDto>(content, nameof(costCenter), costCenter);
            string methodName = "SaveCostCenter";
            await SendRequestAsync(methodName, content);
        }
        #endregion

        #region SaveList
        public void SaveList(Principal principal, List<CostCenterDto> costCenters)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(principal), principal);
            // The whole list is one entry keyed "costCenters", so the batch travels in a single
            // request; an empty list is still sent, since its count is not checked here.
            this.AppendContent<List<CostCenterDto>>(content, nameof(costCenters), costCenters);
            string methodName = "SaveList";
            SendRequest(methodName, content);
        }
        public async Task SaveListAsync(Principal principal, List<CostCenterDto> costCenters)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(principal), principal);
            this.AppendContent<List<CostCenterDto>>(content, nameof(costCenters), costCenters);
            string methodName = "SaveList";
            // "SaveList" is also the name used by the blocking form, so both forms reach the same
            // operation.
            await SendRequestAsync(methodName, content);
        }
        #endregion
	}
}
