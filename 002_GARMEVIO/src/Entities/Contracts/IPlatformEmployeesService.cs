/*
 * Declares lookup of a PlatformEmployeeDto by workforce user id for a Principal, in blocking and
 * Task-returning forms.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Entities.Contracts
{
    public interface IPlatformEmployeesService
    {
        PlatformEmployeeDto GetPlatformEmployeeByWorkforceUserId(Principal p, Guid workforceUserId);

        Task<PlatformEmployeeDto> GetPlatformEmployeeByWorkforceUserIdAsync(Principal p, Guid workforceUserId);
    }
}
