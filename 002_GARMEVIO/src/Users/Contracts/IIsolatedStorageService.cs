/*
 * Declares one existence test for a file name under an org and an optional entity id, as a
 * blocking or a Task-returning call.
 */
#region Using Statements
#region System
using System;
using System.Threading.Tasks;
#endregion
#endregion //Using Statements


namespace GARMEVIO.Users.Contracts
{
    public interface IIsolatedStorageService
    {
        bool Contains(string orgId, string fileName, Guid? entityId);
        Task<bool> ContainsAsync(string orgId, string fileName, Guid? entityId);
    }
}
