/*
 * Routes ICalendarService calls through ApiClientBase, reading and writing calendars as dsCalendar
 * data sets or CalendarInfoDto objects. Each method gathers its arguments into the GetContents
 * dictionary and sends them under a constant method name, once blocking and once awaitable. The
 * DataSet passed to Save goes through AppendDataSet instead of AppendContent. The CalendarInfo
 * methods send the principal under the key "principal", while the others use "p".
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Billing.Contracts;
using GARMEVIO.Billing.Contracts.DataSets;
using GARMEVIO.Billing.Contracts.Dtos;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class CalendarServiceRemote : ApiClientBase, ICalendarService
  {
        public CalendarServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "CalendarService";
        }

        /// <summary>
        /// Asks for the calendar of one cost center and reads the reply as the typed dsCalendar.
        /// Here costCenterId is a required Guid, unlike the nullable one in GetCalendarInfo.
        /// </summary>
        public GARMEVIO.Billing.Contracts.DataSets.dsCalendar GetCalendarByCostCenter(GARMEVIO.Users.Client.Principal p, System.Guid costCenterId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "costCenterId", costCenterId);
            const string methodName = "GetCalendarByCostCenter";
            return this.SendRequest<GARMEVIO.Billing.Contracts.DataSets.dsCalendar>(methodName, items, true);
        }

        public async Task<GARMEVIO.Billing.Contracts.DataSets.dsCalendar> GetCalendarByCostCenterAsync(GARMEVIO.Users.Client.Principal p, System.Guid costCenterId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "costCenterId", costCenterId);
            const string methodName = "GetCalendarByCostCenter";
            return await this.SendRequestAsync<GARMEVIO.Billing.Contracts.DataSets.dsCalendar>(methodName, items, true);
        }

        /// <summary>
        /// Has the same reply type as GetCalendarByCostCenter, but only the principal is sent, so
        /// no cost center id is part of the request.
        /// </summary>
        public GARMEVIO.Billing.Contracts.DataSets.dsCalendar GetCalendarByOrg(GARMEVIO.Users.Client.Principal p) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            const string methodName = "GetCalendarByOrg";
            return this.SendRequest<GARMEVIO.Billing.Contracts.DataSets.dsCalendar>(methodName, items, true);
        }

        public async Task<GARMEVIO.Billing.Contracts.DataSets.dsCalendar> GetCalendarByOrgAsync(GARMEVIO.Users.Client.Principal p) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            const string methodName = "GetCalendarByOrg";
            return await this.SendRequestAsync<GARMEVIO.Billing.Contracts.DataSets.dsCalendar>(methodName, items, true);
        }

        /// <summary>
        /// Accepts any System.Data.DataSet, not only dsCalendar, and hands it to AppendDataSet; it
        /// is the one method in this class that uses that helper instead of AppendContent. Nothing
        /// is read back.
        /// </summary>
        public void Save(GARMEVIO.Users.Client.Principal p, System.Data.DataSet ds) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendDataSet(items, "ds", ds);
            const string methodName = "Save";
            this.SendRequest(methodName, items, true);
        }

        /// <summary>
        /// Awaitable twin of Save; keep the helper and the "ds" key the same as in Save so both
        /// forms build the same request.
        /// </summary>
        public async Task SaveAsync(GARMEVIO.Users.Client.Principal p, System.Data.DataSet ds) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendDataSet(items, "ds", ds);
            const string methodName = "Save";
            await this.SendRequestAsync(methodName, items, true);
        }

        /// <summary>
        /// The principal goes under "principal" rather than "p", so code copied from the methods
        /// above must keep this key or it will send a different one. costCenterId may be null and
        /// is appended either way.
        /// </summary>
        public void SaveCalendarInfo(GARMEVIO.Users.Client.Principal principal, GARMEVIO.Billing.Contracts.Dtos.CalendarInfoDto calendar, System.Nullable<System.Guid> costCenterId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "principal", principal);
            this.AppendContent(items, "calendar", calendar);
            this.AppendContent(items, "costCenterId", costCenterId);
            const string methodName = "SaveCalendarInfo";
            this.SendRequest(methodName, items, true);
        }

        public async Task SaveCalendarInfoAsync(GARMEVIO.Users.Client.Principal principal, GARMEVIO.Billing.Contracts.Dtos.CalendarInfoDto calendar, System.Nullable<System.Guid> costCenterId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "principal", principal);
            this.AppendContent(items, "calendar", calendar);
            this.AppendContent(items, "costCenterId", costCenterId);
            const string methodName = "SaveCalendarInfo";
            await this.SendRequestAsync(methodName, items, true);
        }

        /// <summary>
        /// Reads back one CalendarInfoDto for the principal and the optional costCenterId. It uses
        /// the same "principal" key as SaveCalendarInfo, so the read and save pair send matching
        /// keys.
        /// </summary>
        public GARMEVIO.Billing.Contracts.Dtos.CalendarInfoDto GetCalendarInfo(GARMEVIO.Users.Client.Principal principal, System.Nullable<System.Guid> costCenterId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "principal", principal);
            this.AppendContent(items, "costCenterId", costCenterId);
            const string methodName = "GetCalendarInfo";
            return this.SendRequest<GARMEVIO.Billing.Contracts.Dtos.CalendarInfoDto>(methodName, items, true);
        }

        public async Task<GARMEVIO.Billing.Contracts.Dtos.CalendarInfoDto> GetCalendarInfoAsync(GARMEVIO.Users.Client.Principal principal, System.Nullable<System.Guid> costCenterId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "principal", principal);
            this.AppendContent(items, "costCenterId", costCenterId);
            const string methodName = "GetCalendarInfo";
            return await this.SendRequestAsync<GARMEVIO.Billing.Contracts.Dtos.CalendarInfoDto>(methodName, items, true);
        }
    }
}
