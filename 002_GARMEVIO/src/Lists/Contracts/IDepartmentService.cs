/*
 * Declares department operations: fetch by an id array, save one department or a list, and apply a
 * DataSet. Each blocking method has a Task-returning twin with identical parameters.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Lists.Contracts
{
    public interface IDepartmentService
    {
        List<DepartmentDto> GetDepartments(GARMEVIO.Users.Client.Principal p, Guid[] ids);

        Task<List<DepartmentDto>> GetDepartmentsAsync(GARMEVIO.Users.Client.Principal p, Guid[] ids);

        /// <summary>
        /// Unlike every other member here, Update and UpdateAsync take no Principal, only the
        /// DataSet.
        /// </summary>
        void Update(System.Data.DataSet ds);

        Task UpdateAsync(System.Data.DataSet ds);

        void Save(GARMEVIO.Users.Client.Principal principal, DepartmentDto department);

        Task SaveAsync(GARMEVIO.Users.Client.Principal principal, DepartmentDto department);

        void SaveList(GARMEVIO.Users.Client.Principal principal, List<DepartmentDto> departments);

        Task SaveListAsync(GARMEVIO.Users.Client.Principal principal, List<DepartmentDto> departments);
    }
}
