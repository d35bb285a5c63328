/*
 * Declares how an employee, identified by twEmployeeId, is tied to safety application users. The
 * lookup by orgId takes no Principal, while details, creation, linking, unlinking and status
 * updates run for a Principal. Linking and unlinking pick the application by an int, and each call
 * has a Task-returning twin.
 */
namespace GARMEVIO.Entities.Contracts
{
    using System;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IEmployeeSafetyUsersService
    {
        EmployeeSafetyUsers GetEmployeeSafetyUsers(string orgId, Guid twEmployeeId);

        Task<EmployeeSafetyUsers> GetEmployeeSafetyUsersAsync(string orgId, Guid twEmployeeId);

        EmployeeSafetyUsersDetails GetEmployeeSafetyUsersDetails(Principal p, Guid twEmployeeId);

        Task<EmployeeSafetyUsersDetails> GetEmployeeSafetyUsersDetailsAsync(Principal p, Guid twEmployeeId);

        EmployeeSafetyUsersDetails CreateEmployeeSafetyUsers(Principal p, Guid twEmployeeId);

        Task<EmployeeSafetyUsersDetails> CreateEmployeeSafetyUsersAsync(Principal p, Guid twEmployeeId);

        /// <summary>
        /// Takes a username and password for the chosen application and returns a nullable int, so
        /// callers must handle a result with no value.
        /// </summary>
        int? LinkSafetyUser(Principal p, Guid twEmployeeId, int application, string username, string password);

        Task<int?> LinkSafetyUserAsync(Principal p, Guid twEmployeeId, int application, string username, string password);

        bool UnlinkSafetyUser(Principal p, Guid twEmployeeId, int application);

        Task<bool> UnlinkSafetyUserAsync(Principal p, Guid twEmployeeId, int application);

        /// <summary>
        /// Sets eight activity flags in one call, one per safety application, so a caller who
        /// changes one flag must still pass a value for the other seven.
        /// </summary>
        void UpdateSafetyUserStatuses(Principal p, Guid twEmployeeId, bool inspectionUserIsActive, bool formsUserIsActive, bool incidentUserIsActive, bool jsaUserIsActive,
            bool observationsUserIsActive, bool safetyScanUserIsActive, bool adminUserIsActive, bool trainingUserIsActive);

        Task UpdateSafetyUserStatusesAsync(Principal p, Guid twEmployeeId, bool inspectionUserIsActive, bool formsUserIsActive, bool incidentUserIsActive, bool jsaUserIsActive,
            bool observationsUserIsActive, bool safetyScanUserIsActive, bool adminUserIsActive, bool trainingUserIsActive);
    }
}
