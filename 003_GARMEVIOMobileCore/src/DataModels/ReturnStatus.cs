/*
 * Return ticket states; Draft is zero, so an unset status reads as Draft.
 */
namespace GARMEVIO.Mobile.Core.DataModels;

public enum ReturnStatus
{
	Draft = 0,
	Submitted = 1,
	Unknown = 2
}
