/*
 * Smallest view model contract, a settable SubTitle, which IBaseListingViewModel extends.
 */
namespace GARMEVIO.Mobile.Core.ViewModels;

public interface IBaseViewModel
{
	string SubTitle { get; set; }
}
