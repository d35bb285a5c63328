/*
 * Returns a newly created employee API key's id together with its secret text.
 */
using System;

namespace GARMEVIO.Entities.Contracts
{
    public class CreateEmployeeApiKeyResult
    {
        public Guid EmployeeApiKeyId { get; set; }

        public string SecretKey { get; set; }
    }
}
