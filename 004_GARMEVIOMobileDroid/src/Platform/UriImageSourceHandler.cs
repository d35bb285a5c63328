/*
 * Loads Forms UriImageSource images as Android bitmaps, using a single static HttpClient created
 * on the first download. Any other image source type, a null Uri or a non-success response gives a
 * null bitmap. Failed requests or decoding errors surface as exceptions from the returned task.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace GARMEVIO.Mobile.Droid.Platform
{
    public class UriImageSourceHandler : IImageSourceHandler
    {
        private static HttpClient _client;
        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource,
            Context context, CancellationToken cancelationToken = default(CancellationToken))
        {
            Bitmap bitmap = null;

            if (!(imagesource is UriImageSource))
                return bitmap;

            bitmap =
                await DownloadImageAsync((imagesource as UriImageSource).Uri).ConfigureAwait(false);

            return bitmap;
        }

        private async Task<Bitmap> DownloadImageAsync(Uri imageUrl)
        {
            Bitmap bitmap = null;

            if (_client == null)
                _client = new HttpClient();

            if (imageUrl != null)
            {
                using (var request = new HttpRequestMessage(HttpMethod.Get, imageUrl))
                using (var response = await _client.SendAsync(request))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        // The stream is decoded inside the using blocks, because disposing the
                        // response also closes its content stream.
                        using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            bitmap = await BitmapFactory.DecodeStreamAsync(stream).ConfigureAwait(false);
                        }
                    }
                }
            }
            return bitmap;
        }
    }
}
