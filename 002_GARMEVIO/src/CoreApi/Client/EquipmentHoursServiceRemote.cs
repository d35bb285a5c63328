/*
 * Gives callers an IEquipmentHoursService that forwards each call to a remote API instead of doing
 * the work locally. Each method, blocking or async, asks the inherited GetContents for a
 * string-keyed dictionary, adds its arguments under fixed keys with AppendContent, and hands an
 * action name, that dictionary and true to the base class's SendRequest or SendRequestAsync. The
 * constructor passes the URL and auth token to ApiClientBase and then sets ServiceName, so all
 * four actions go out from a client named EquipmentHoursService.
 */
using System.Collections.Generic;
using GARMEVIO.Fleet.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class EquipmentHoursServiceRemote : ApiClientBase, IEquipmentHoursService
    {
        /// <summary>
        /// ServiceName is assigned only after the base constructor has run, so that constructor
        /// cannot see it, while every later call on the instance can.
        /// </summary>
        public EquipmentHoursServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "EquipmentHoursService"; 
        }

        /// <summary>
        /// Keys such as "p" and "itemId" are string literals, not parameter names, so renaming a C#
        /// parameter changes nothing in the request, while editing a literal changes what is sent.
        /// </summary>
        public EquipmentHoursDto GetCurrentEquipmentHoursByItemId(Principal p, System.Guid itemId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "itemId", itemId);
            string action = "GetCurrentEquipmentHoursByItemId";
            return SendRequest<EquipmentHoursDto>(action, contents, true);
        }
        /// <summary>
        /// Builds exactly the same contents and action as the blocking method; the two must be
        /// changed together or the async and blocking paths will send different requests.
        /// </summary>
        public async System.Threading.Tasks.Task<EquipmentHoursDto> GetCurrentEquipmentHoursByItemIdAsync(Principal p, System.Guid itemId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "itemId", itemId);
            string action = "GetCurrentEquipmentHoursByItemId";
            return await SendRequestAsync<EquipmentHoursDto>(action, contents, true);
        }

        /// <summary>
        /// Takes the same arguments as GetCurrentEquipmentHoursByItemId but sends a different
        /// action, and reads the reply as a list rather than a single EquipmentHoursDto.
        /// </summary>
        public List<EquipmentHoursDto> GetEquipmentHoursListByItemId(Principal p, System.Guid itemId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "itemId", itemId);
            string action = "GetEquipmentHoursListByItemId";
            return SendRequest<List<EquipmentHoursDto>>(action, contents, true);
        }
        public async System.Threading.Tasks.Task<List<EquipmentHoursDto>> GetEquipmentHoursListByItemIdAsync(Principal p, System.Guid itemId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "itemId", itemId);
            string action = "GetEquipmentHoursListByItemId";
            return await SendRequestAsync<List<EquipmentHoursDto>>(action, contents, true);
        }

        /// <summary>
        /// Returns nothing, because the non-generic SendRequest is used and no reply is read into a
        /// result here.
        /// </summary>
        public void SaveEquipmentHours(Principal p, EquipmentHoursDto equipmentHours)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "equipmentHours", equipmentHours);
            string action = "SaveEquipmentHours";
            SendRequest(action, contents, true);
        }
        public async System.Threading.Tasks.Task SaveEquipmentHoursAsync(Principal p, EquipmentHoursDto equipmentHours)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "equipmentHours", equipmentHours);
            string action = "SaveEquipmentHours";
            await SendRequestAsync(action, contents, true);
        }

        /// <summary>
        /// All items go together as one "itemsWithHours" entry, so a map of two item ids with 1.5
        /// and 2.0 hours produces one request, not two.
        /// </summary>
        public void IncrementEquipmentUsageHours(Principal p, Dictionary<System.Guid, double> itemsWithHours)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "itemsWithHours", itemsWithHours);
            string action = "IncrementEquipmentUsageHours";
            SendRequest(action, contents, true);
        }
        public async System.Threading.Tasks.Task IncrementEquipmentUsageHoursAsync(Principal p, Dictionary<System.Guid, double> itemsWithHours)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "itemsWithHours", itemsWithHours);
            string action = "IncrementEquipmentUsageHours";
            await SendRequestAsync(action, contents, true);
        }
    }
}
