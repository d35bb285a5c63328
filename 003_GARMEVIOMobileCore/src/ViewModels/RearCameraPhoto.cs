using System.Threading.Tasks;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The photo the item and model detail pages take: full size, with the rear camera, not saved
    /// to the album.
    /// </summary>
    internal static class RearCameraPhoto
    {
        /// <summary>
        /// Null when the camera is unavailable or the user cancels.
        /// </summary>
        public static async Task<MediaFile> Take(string name)
        {
            if (!await CrossMedia.Current.Initialize() ||
                !CrossMedia.Current.IsCameraAvailable ||
                !CrossMedia.Current.IsTakePhotoSupported)
            {
                return null;
            }

            return await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
            {
                SaveToAlbum = false,
                Name = name,
                PhotoSize = PhotoSize.Full,
                DefaultCamera = CameraDevice.Rear
            });
        }
    }
}
