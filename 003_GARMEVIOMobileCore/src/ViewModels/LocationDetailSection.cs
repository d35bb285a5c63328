/*
 * Three location sections; None comes last, so the zero value is LocationInfo.
 */
namespace GARMEVIO.Mobile.Core.ViewModels
{
    public enum LocationDetailSection { LocationInfo, Address, None }
}
