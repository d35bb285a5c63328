/*
 * Declares one call returning a string path for a Principal and a session Guid, in blocking and
 * Task-returning forms.
 */
#region Using Statements
using GARMEVIO.Users.Client;
#region System
using System;
using System.Threading.Tasks;
#endregion
#endregion //Using Statements


namespace GARMEVIO.Users.Contracts
{
    public interface IUpdateService
    {
        string GetUpdatePath(Principal p, Guid sessionId);
        Task<string> GetUpdatePathAsync(Principal p, Guid sessionId);
    }
}
