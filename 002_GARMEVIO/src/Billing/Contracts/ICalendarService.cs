/*
 * Declares reading and saving billing calendars, each in blocking and Task-returning forms.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Billing.Contracts.DataSets;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Billing.Contracts
{
	public interface ICalendarService
	{
		dsCalendar GetCalendarByCostCenter(Principal p, Guid costCenterId);
		Task<dsCalendar> GetCalendarByCostCenterAsync(Principal p, Guid costCenterId);

		/// <summary>
		/// Takes no cost center, so the calendar comes from the Principal's organization.
		/// </summary>
		dsCalendar GetCalendarByOrg(Principal p);
		Task<dsCalendar> GetCalendarByOrgAsync(Principal p);

		void Save(Principal p, DataSet ds);
		Task SaveAsync(Principal p, DataSet ds);

		/// <summary>
		/// A nullable costCenterId lets one method serve both cost center and organization
		/// calendars.
		/// </summary>
		void SaveCalendarInfo(Principal principal, Dtos.CalendarInfoDto calendar, Guid? costCenterId);
		Task SaveCalendarInfoAsync(Principal principal, Dtos.CalendarInfoDto calendar, Guid? costCenterId);

		Dtos.CalendarInfoDto GetCalendarInfo(Principal principal, Guid? costCenterId);
		Task<Dtos.CalendarInfoDto> GetCalendarInfoAsync(Principal principal, Guid? costCenterId);
	}
}
