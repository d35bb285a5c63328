/*
 * Search view model state: placeholder text and focus, with no base interface.
 */
namespace GARMEVIO.Mobile.Core.ViewModels;

public interface ISearchViewModel
{
	string SearchBarPlaceholder { get; set; }
	bool IsSearchFocused { get; set; }
}
