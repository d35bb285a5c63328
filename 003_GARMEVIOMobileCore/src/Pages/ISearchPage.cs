/*
 * Pairs an OnSearchBarTextChanged method with a SearchBarTextChanged event that carries the text.
 */
namespace GARMEVIO.Mobile.Core.Pages;

using System;

public interface ISearchPage
{
	void OnSearchBarTextChanged(string text);
	event EventHandler<string> SearchBarTextChanged;
}
