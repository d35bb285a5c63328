// Stand-in for Plugin.Media (not served here), as the attachment and item pages call it.
// A plain stand-in: there is no camera and no gallery, so the pages report them unavailable.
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
        public static IMedia Current { get; } = new NoMedia();

        private sealed class NoMedia : IMedia
        {
            public Task<bool> Initialize() => Task.FromResult(true);
            public bool IsCameraAvailable => false;
            public bool IsTakePhotoSupported => false;
            public bool IsPickPhotoSupported => false;
            public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Task.FromResult<MediaFile>(null);
            public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => Task.FromResult<MediaFile>(null);
        }
    }
}
