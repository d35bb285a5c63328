/*
 * Declares status code operations: fetch by an id array, save one status code or a list, apply a
 * DataSet, and list the statuses used for lost and found. Each blocking method has a
 * Task-returning twin with identical parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Lists.Contracts
{
    public interface IStatusesService
    {
        List<StatusCodeDto> GetByIds(GARMEVIO.Users.Client.Principal p, Guid[] ids);

        Task<List<StatusCodeDto>> GetByIdsAsync(GARMEVIO.Users.Client.Principal p, Guid[] ids);

        void Update(GARMEVIO.Users.Client.Principal p, DataSet ds);

        Task UpdateAsync(GARMEVIO.Users.Client.Principal p, DataSet ds);

        void Save(GARMEVIO.Users.Client.Principal principal, StatusCodeDto statusCode);

        Task SaveAsync(GARMEVIO.Users.Client.Principal principal, StatusCodeDto statusCode);

        void SaveList(GARMEVIO.Users.Client.Principal principal, List<StatusCodeDto> statusCodes);

        Task SaveListAsync(GARMEVIO.Users.Client.Principal principal, List<StatusCodeDto> statusCodes);

        /// <summary>
        /// Takes only the Principal, with no id or filter, so the selection rule lives entirely in
        /// the implementation.
        /// </summary>
        List<StatusCodeDto> GetStatusesSendToLostFound(GARMEVIO.Users.Client.Principal p);

        Task<List<StatusCodeDto>> GetStatusesSendToLostFoundAsync(GARMEVIO.Users.Client.Principal p);
    }
}
