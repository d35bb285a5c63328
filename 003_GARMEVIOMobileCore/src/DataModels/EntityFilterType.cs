/*
 * Entity filter choices, returned by location listing filters; All is zero and so the default.
 */
namespace GARMEVIO.Mobile.Core.DataModels;

public enum EntityFilterType
{
	All,
	AllLocations,
	Project,
	StockLocation,
	Employee,
	Assigned,
	Responsible
}
