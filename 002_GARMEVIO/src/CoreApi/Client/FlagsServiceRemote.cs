/*
 * Reads feature flags from a remote API as IFlagsService. Each method adds its arguments to the
 * dictionary from GetContents with AppendContent and sends an action name with true through the
 * base class. It reads the reply as a dictionary, bool, string or list. Two ways of naming the
 * caller sit side by side: GetFlagBool and GetOrgFlagOverrides send a Principal under "p", while
 * GetFlagValues, GetFlag and GetFlagValue send a plain orgId string.
 */
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using GARMEVIO.Users.Contracts;
using GARMEVIO.Users.Contracts.Enums;

namespace GARMEVIO.CoreApi.Client
{
    public class FlagsServiceRemote : ApiClientBase, IFlagsService
    {
        public FlagsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "FlagsService";
        }

        /// <summary>
        /// Only the orgId is sent, and the reply is read straight into a string-to-string
        /// dictionary and returned as read.
        /// </summary>
        public Dictionary<string, string> GetFlagValues(string orgId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            string action = "GetFlagValues";
            return SendRequest<Dictionary<string, string>>(action, contents, true);
        }
        public async System.Threading.Tasks.Task<Dictionary<string, string>> GetFlagValuesAsync(string orgId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            string action = "GetFlagValues";
            return await SendRequestAsync<Dictionary<string, string>>(action, contents, true);
        }

        /// <summary>
        /// The fallback dfault is sent with the request and never used in this method, so any use
        /// of it for a missing flag happens outside this method; the bool returned is simply what
        /// the reply holds. The signature takes flagName before sourceId, the reverse of GetFlag.
        /// </summary>
        public bool GetFlagBool(Principal p, string flagName, LicenseSources sourceId, bool dfault)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "flagName", flagName);
            AppendContent(contents, "sourceId", sourceId);
            AppendContent(contents, "dfault", dfault);
            string action = "GetFlagBool";
            return SendRequest<bool>(action, contents, true);
        }
        /// <summary>
        /// Mirrors GetFlagBool key for key, and the two must be kept in step.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> GetFlagBoolAsync(Principal p, string flagName, LicenseSources sourceId, bool dfault)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "flagName", flagName);
            AppendContent(contents, "sourceId", sourceId);
            AppendContent(contents, "dfault", dfault);
            string action = "GetFlagBool";
            return await SendRequestAsync<bool>(action, contents, true);
        }

        /// <summary>
        /// Sends the same four values as GetFlagBool but with "orgId" in place of "p". Its
        /// signature takes sourceId before flagName, so callers moving between the two must reorder
        /// their arguments.
        /// </summary>
        public bool GetFlag(string orgId, LicenseSources sourceId, string flagName, bool dfault)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "sourceId", sourceId);
            AppendContent(contents, "flagName", flagName);
            AppendContent(contents, "dfault", dfault);
            string action = "GetFlag";
            return SendRequest<bool>(action, contents, true);
        }
        public async System.Threading.Tasks.Task<bool> GetFlagAsync(string orgId, LicenseSources sourceId, string flagName, bool dfault)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "sourceId", sourceId);
            AppendContent(contents, "flagName", flagName);
            AppendContent(contents, "dfault", dfault);
            string action = "GetFlag";
            return await SendRequestAsync<bool>(action, contents, true);
        }

        /// <summary>
        /// Sends no default, and the reply is read as a string and returned unchanged, with no
        /// fallback applied here.
        /// </summary>
        public string GetFlagValue(string orgId, LicenseSources sourceId, string flagName)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "sourceId", sourceId);
            AppendContent(contents, "flagName", flagName);
            string action = "GetFlagValue";
            return SendRequest<string>(action, contents, true);
        }
        public async System.Threading.Tasks.Task<string> GetFlagValueAsync(string orgId, LicenseSources sourceId, string flagName)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "sourceId", sourceId);
            AppendContent(contents, "flagName", flagName);
            string action = "GetFlagValue";
            return await SendRequestAsync<string>(action, contents, true);
        }

        /// <summary>
        /// Sends only the principal and reads the reply as a list of OrgFlagOverride; unlike the
        /// orgId-based methods, no org string is passed.
        /// </summary>
        public List<OrgFlagOverride> GetOrgFlagOverrides(Principal p)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            string action = "GetOrgFlagOverrides";
            return SendRequest<List<OrgFlagOverride>>(action, contents, true);
        }
        public async System.Threading.Tasks.Task<List<OrgFlagOverride>> GetOrgFlagOverridesAsync(Principal p)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            string action = "GetOrgFlagOverrides";
            return await SendRequestAsync<List<OrgFlagOverride>>(action, contents, true);
        }
    }
}
