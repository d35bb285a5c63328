/*
 * Declares Api key management for a Principal. Creation is keyed by an employee id, while
 * enabling, disabling and deleting take the key's own id, and a list call returns
 * EmployeeApiKeyDto values. Each call has a Task-returning twin.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Entities.Contracts
{
    public interface IEmployeeApiKeysService
    {
        CreateEmployeeApiKeyResult CreateEmployeeApiKey(Principal p, Guid employeeId);

        Task<CreateEmployeeApiKeyResult> CreateEmployeeApiKeyAsync(Principal p, Guid employeeId);

        void SetEmployeeApiKeyEnabled(Principal p, Guid employeeApiKeyId, bool isEnabled);

        Task SetEmployeeApiKeyEnabledAsync(Principal p, Guid employeeApiKeyId, bool isEnabled);

        void DeleteEmployeeApiKey(Principal p, Guid employeeApiKeyId);

        Task DeleteEmployeeApiKeyAsync(Principal p, Guid employeeApiKeyId);

        List<EmployeeApiKeyDto> GetEmployeeApiKeys(Principal p);

        Task<List<EmployeeApiKeyDto>> GetEmployeeApiKeysAsync(Principal p);
    }
}
