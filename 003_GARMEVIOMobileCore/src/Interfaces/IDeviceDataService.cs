namespace GARMEVIO.Mobile.Core.Interfaces;

using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

/// <summary>
/// Platform-specific device facts, permission requests and image helpers, so shared code stays free
/// of platform calls.
/// </summary>
public interface IDeviceDataService
{
	void PermissionLocation();
	void PermissionNotifications();

	/* Device Specific */
	string AppVersion();

	Size GetScreenSize();
	int GetTopBarHeight();
	int GetCombinedBarHeight();
	double GetPreferredFontSize();
	string AppBuild();

	string DeviceName();
	string OsVersion();
	string DeviceModel();
	string DeviceModelName();
	string DeviceId();
	/// <summary>
	/// Unlike the void permission methods above, these report the outcome, so callers can wait for
	/// the user's answer.
	/// </summary>
	Task<bool> PermissionPhone();

	Task<bool> PermissionCamera();
	bool HasInternet();
	void ShowNetworkActivity(bool state);
	bool HasCamera();

	/// <summary>
	///  Adjusts the provided image to the provided width, whilst maintaining the aspect ratio of the original image.
	/// </summary>
	Stream ResizeImage(string filePath, int width = 500);

	/// <summary>
	///  Adjusts the provided image to the provided width, whilst maintaining the aspect ratio of the original image.
	/// </summary>
	Stream ResizeImageStream(Stream imageStream, int width = 500);

	/// <summary>
	/// Measures text for the given font on the platform, so layout can size controls before they
	/// are drawn.
	/// </summary>
	double GetTextExtent(string text, Font font);

	/// <summary>
	/// Tells the caller whether to offer a device-based sign-in.
	/// </summary>
	bool DoesSupportPlatformLogin();
}
