/*
 * Declares lookup of an employee's EmployeeWorkforceUser by orgId and twEmployeeId, without a
 * Principal, in blocking and Task forms.
 */
using System;
using System.Threading.Tasks;

namespace GARMEVIO.Entities.Contracts
{
    public interface IEmployeeWorkforceUsersService
    {
        EmployeeWorkforceUser GetEmployeeWorkforceUser(string orgId, Guid twEmployeeId);

        Task<EmployeeWorkforceUser> GetEmployeeWorkforceUserAsync(string orgId, Guid twEmployeeId);
    }
}
