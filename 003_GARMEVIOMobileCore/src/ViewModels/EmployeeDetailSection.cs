/*
 * Employee detail sections; None is last, so zero means EmployeeInfo.
 */
namespace GARMEVIO.Mobile.Core.ViewModels;

public enum EmployeeDetailSection
{
	EmployeeInfo,
	ContactInfo,
	Address,
	None
}
