// Stand-in for Plugin.Media (not served here), as the attachment and item pages call it.
// A plain device stand-in: a rear camera whose photo is what a test feeds it (CrossMedia.FeedPhoto);
// taking a photo with nothing fed is the user cancelling the camera. There is no gallery.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize
    {
        Full
    }

    public enum CameraDevice
    {
        Rear,
        Front
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }
    }

    public class StoreCameraMediaOptions
    {
        public bool SaveToAlbum { get; set; }
        public PhotoSize PhotoSize { get; set; }
        public CameraDevice DefaultCamera { get; set; }
        public string Name { get; set; }
    }

    public class MediaFile : IDisposable
    {
        private readonly Func<Stream> _streamGetter;

        public MediaFile(string path, Func<Stream> streamGetter)
        {
            Path = path;
            _streamGetter = streamGetter;
        }

        public string Path { get; }

        public Stream GetStream() => _streamGetter();

        public void Dispose()
        {
        }
    }

    public interface IMedia
    {
        Task<bool> Initialize();
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        bool IsPickPhotoSupported { get; }
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new StandInMedia();

        static readonly System.Collections.Concurrent.ConcurrentQueue<byte[]> Photos = new System.Collections.Concurrent.ConcurrentQueue<byte[]>();

        /// <summary>The picture the camera takes next (e.g. JPEG bytes).</summary>
        public static void FeedPhoto(byte[] photo) => Photos.Enqueue(photo);

        private sealed class StandInMedia : IMedia
        {
            public Task<bool> Initialize() => Task.FromResult(true);
            public bool IsCameraAvailable => true;
            public bool IsTakePhotoSupported => true;
            public bool IsPickPhotoSupported => false;

            public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
            {
                if (!Photos.TryDequeue(out var photo))
                    return Task.FromResult<MediaFile>(null);
                var path = Path.Combine(Path.GetTempPath(), options?.Name ?? "photo.jpg");
                return Task.FromResult(new MediaFile(path, () => new MemoryStream(photo, false)));
            }

            public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => Task.FromResult<MediaFile>(null);
        }
    }
}
