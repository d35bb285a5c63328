/*
 * Declares flag reads by org or Principal: a full name-to-value map, bool lookups with a
 * caller-supplied default, raw string values and per-org overrides, each in sync and async forms.
 */
#region Using Statements

#region System

using System.Collections.Generic;
using System.Threading.Tasks;

#endregion

using GARMEVIO.Users.Client;
using GARMEVIO.Users.Contracts.Enums;

#endregion //Using Statements


namespace GARMEVIO.Users.Contracts
{
    public interface IFlagsService
    {
        Dictionary<string, string> GetFlagValues(string orgId);
        Task<Dictionary<string, string>> GetFlagValuesAsync(string orgId);
        /// <summary>
        /// Both bool getters end with the default dfault, but parameter order differs: GetFlagBool
        /// is (Principal, flagName, sourceId, dfault), while GetFlag is (orgId, sourceId, flagName,
        /// dfault), so flagName moves from second to third place.
        /// </summary>
        bool GetFlagBool(Principal p, string flagName, LicenseSources sourceId, bool dfault);
        Task<bool> GetFlagBoolAsync(Principal p, string flagName, LicenseSources sourceId, bool dfault);
        bool GetFlag(string orgId, LicenseSources sourceId, string flagName, bool dfault);
        Task<bool> GetFlagAsync(string orgId, LicenseSources sourceId, string flagName, bool dfault);
        string GetFlagValue(string orgId, LicenseSources sourceId, string flagName);
        Task<string> GetFlagValueAsync(string orgId, LicenseSources sourceId, string flagName);
        List<OrgFlagOverride> GetOrgFlagOverrides(Principal p);
        Task<List<OrgFlagOverride>> GetOrgFlagOverridesAsync(Principal p);
    }
}
