/*
 * Checks and requests Bluetooth permission, each returning a Xamarin.Essentials PermissionStatus
 * asynchronously.
 */
namespace GARMEVIO.Mobile.Core.Interfaces;

using System.Threading.Tasks;
using Xamarin.Essentials;

public interface IPermissionsService
{
	Task<PermissionStatus> CheckBluetoothStatusAsync();
	Task<PermissionStatus> RequestBluetoothAccessAsync();
}
