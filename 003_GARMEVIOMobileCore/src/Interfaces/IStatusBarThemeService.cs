namespace GARMEVIO.Mobile.Core.Interfaces;

using Xamarin.Forms;

/// <summary>
/// Colours the platform status bar to match the theme.
/// </summary>
public interface IStatusBarThemeService
{
	void SetStatusBarColor(Color color);
}
