/*
 * Declares unit of measure operations: a description lookup by id, saves of one unit or a list, a
 * fetch by an id array, and a DataSet update. Each blocking method has a Task-returning twin with
 * identical parameters.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Lists.Contracts
{
    public interface IUomService
    {
        /// <summary>
        /// Returns only the description string for one id, a lighter call than GetUoms when only
        /// the text is needed.
        /// </summary>
        string GetDescription(GARMEVIO.Users.Client.Principal p, Guid uomId);

        Task<string> GetDescriptionAsync(GARMEVIO.Users.Client.Principal p, Guid uomId);

        void SaveUom(GARMEVIO.Users.Client.Principal principal, UomDto dto);

        Task SaveUomAsync(GARMEVIO.Users.Client.Principal principal, UomDto dto);

        void SaveList(GARMEVIO.Users.Client.Principal principal, List<UomDto> dtos);

        Task SaveListAsync(GARMEVIO.Users.Client.Principal principal, List<UomDto> dtos);

        List<UomDto> GetUoms(GARMEVIO.Users.Client.Principal p, Guid[] ids);

        Task<List<UomDto>> GetUomsAsync(GARMEVIO.Users.Client.Principal p, Guid[] ids);

        void Update(GARMEVIO.Users.Client.Principal p, System.Data.DataSet ds);

        Task UpdateAsync(GARMEVIO.Users.Client.Principal p, System.Data.DataSet ds);
    }
}
