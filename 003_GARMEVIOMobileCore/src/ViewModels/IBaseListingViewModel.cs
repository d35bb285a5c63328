/*
 * Adds search bar text, placeholder, focus and searchability to the SubTitle from IBaseViewModel.
 */
namespace GARMEVIO.Mobile.Core.ViewModels;

public interface IBaseListingViewModel : IBaseViewModel
{
	bool IsSearchable { get; set; }
	bool SearchIsFocused { get; set; }
	string SearchBarPlaceholder { get; set; }
	string SearchBarText { get; set; }
}
