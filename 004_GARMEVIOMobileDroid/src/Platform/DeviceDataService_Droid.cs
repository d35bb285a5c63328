/*
 * Answers device and app queries from shared code on Android: package version data, screen and
 * system bar sizes, OS and hardware facts, a persisted device identifier, connectivity, runtime
 * permission prompts, image downscaling and text measurement. The assembly attribute registers the
 * class with the Xamarin.Forms DependencyService, so shared code reaches it through the service
 * interface. The members are independent reads of Application.Context, Build or a plugin. The
 * class keeps no fields; the device identifier lives in app settings.
 */
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using GARMEVIO.Mobile.Core.DataModels;
using Size = Android.Util.Size;
using Rect = Android.Graphics.Rect;
using Android.Widget;
using System;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Droid.Platform;
using System.Threading.Tasks;

using Application = Android.App.Application;
using System.IO;
using Xamarin.CommunityToolkit.Core;
using Debug = System.Diagnostics.Debug;
using Plugin.Connectivity;

[assembly: Dependency(typeof(GARMEVIO.Mobile.Droid.Platform.DeviceDataService_Droid))]
namespace GARMEVIO.Mobile.Droid.Platform
{
    public class DeviceDataService_Droid : IDeviceDataService
    {
        /// <summary>
        /// Reads VersionName from the app's own PackageInfo; flag 0 asks for no extra sections.
        /// AppBuild does the same lookup but returns the integer VersionCode as text.
        /// </summary>
        public string AppVersion()
        {
            var context = Application.Context;
            var info = context.PackageManager.GetPackageInfo(context.PackageName, 0);
            return info.VersionName;
        }

        public string AppBuild()
        {
            var context = Application.Context;
            var info = context.PackageManager.GetPackageInfo(context.PackageName, 0);
            return info.VersionCode.ToString();
        }

        /// <summary>
        /// Converts pixels to density-independent units; for example 1080 x 2340 pixels at density
        /// 2.75 gives about 392.7 x 850.9.
        /// </summary>
        public Xamarin.Forms.Size GetScreenSize()
        {
            var metrics = Application.Context.Resources.DisplayMetrics;
            double widthDp = metrics.WidthPixels / metrics.Density;
            double heightDp = metrics.HeightPixels / metrics.Density;

            return new Xamarin.Forms.Size(widthDp, heightDp);
        }

        /// <summary>
        /// Looks up the platform's status_bar_height dimension by name; GetIdentifier returns 0
        /// when it is missing, so the result stays 0. The value is in pixels, not dp.
        /// </summary>
        public int GetTopBarHeight()
        {
            var result = 0;
            var resourceId = Application.Context.Resources.GetIdentifier("status_bar_height", "dimen", "android");

            if (resourceId > 0)
                result = Application.Context.Resources.GetDimensionPixelSize(resourceId);

            return result;
        }

        /// <summary>
        /// Adds status bar and navigation bar heights in pixels, e.g. 63 + 126 = 189. If either
        /// lookup returns 0 the whole result is 0, not just the part that was found.
        /// </summary>
        public int GetCombinedBarHeight()
        {
            var result = 0;
            var resourceId1 = Application.Context.Resources.GetIdentifier("status_bar_height", "dimen", "android");
            var resourceId2 = Application.Context.Resources.GetIdentifier("navigation_bar_height", "dimen", "android");

            if (resourceId1 > 0 && resourceId2 > 0)
                result = Application.Context.Resources.GetDimensionPixelSize(resourceId1) +
                         Application.Context.Resources.GetDimensionPixelSize(resourceId2);

            return result;
        }

        public int GetTabBarHeight()
        {
            return 0;
        }


        public double GetPreferredFontSize()
        {
            return Font.Default.FontSize;
        }

        /// <summary>
        /// True for API level 23 (Marshmallow) and above.
        /// </summary>
        public bool MarshmallowCheck()
        {
            if ((int) Build.VERSION.SdkInt >= 23)
                return true;
            return false;
        }

        public bool HasCamera()
        {
            if (Application.Context.PackageManager.HasSystemFeature(PackageManager.FeatureCamera))
                return true;
            return false;
        }

        /// <summary>
        /// The first call finds no identifier (null or Guid.Empty), creates a GUID and saves it;
        /// later calls return the saved one. Any exception, including failure to resolve
        /// AppService, yields a fixed text, so callers cannot assume the result parses as a GUID.
        /// </summary>
        public string DeviceId()
        {
            try
            {
                var appService = XLabs.Ioc.Resolver.Resolve<AppService>();
                var appSettings = appService.GetAppSetting();

                if (appSettings.DeviceId == null || appSettings.DeviceId.Equals(Guid.Empty))
                {
                    appSettings.DeviceId = Guid.NewGuid();
                    appService.SaveSetting(appSettings);
                }

                return appSettings.DeviceId.Value.ToString();
            }
            catch
            {
                return "unable to get deviceId";
            }
        }

        /// <summary>
        /// Build.Device is the device code name; DeviceModelName returns Build.Model instead.
        /// </summary>
        public string DeviceName()
        {
            return Build.Device;
        }

        public string OsVersion()
        {
            return Build.VERSION.Release;
        }

        public string DeviceModel()
        {
            return Build.VERSION.SdkInt.ToString();
        }

        /// <summary>
        /// Reflects the connectivity plugin's current connection state; this method contacts no
        /// server itself.
        /// </summary>
        public bool HasInternet()
        {
            if (CrossConnectivity.Current.IsConnected)
                return true;
            return false;
        }

        public void ShowNetworkActivity(bool state)
        {
        }

        /// <summary>
        /// The location, notification and calendar methods only write a console message and request
        /// nothing.
        /// </summary>
        public void PermissionLocation()
        {
            System.Console.WriteLine("Location Permission not required for Android");
        }

        public void PermissionNotifications()
        {
            System.Console.WriteLine("Notification Permission not required for Android");
        }

        public void PermissionCalendar()
        {
            System.Console.WriteLine("Calendar Permission not required for Android");
        }

        /// <summary>
        /// If the permission is not granted, an explanatory alert is awaited before the system
        /// request. If it is still not granted, a second alert reports the denial and false is
        /// returned. Any exception, such as a null MainPage, is logged and also gives false.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> PermissionPhone()
        {
            try
            {
                var status = await Permissions.CheckStatusAsync<Permissions.Phone>();

                if (status != PermissionStatus.Granted)
                {
                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Phone State",
                        "To work efficiently ValvoTo needs access to the Phone Information", "OK");

                    status = await Permissions.RequestAsync<Permissions.Phone>();
                }

                if (status == PermissionStatus.Granted)
                {
                    return true;
                }

                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Phone State Denied",
                    "Can not continue, try again.", "OK");
                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex);
                return false;
            }
        }

        /// <summary>
        /// Same check, explain, request and report flow as PermissionPhone, for the camera.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> PermissionCamera()
        {
            try
            {
                var status = await Permissions.CheckStatusAsync<Permissions.Camera>();

                if (status != PermissionStatus.Granted)
                {
                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Camera Access",
                        "To scan barcodes to search for items, ValvoTo needs access to your camera", "OK");

                    status = await Permissions.RequestAsync<Permissions.Camera>();
                }

                if (status == PermissionStatus.Granted)
                {
                    return true;
                }

                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Camera Access Denied",
                    "Can not continue, try again.", "OK");
                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex);
                return false;
            }
        }

        /// <summary>
        /// Scales to the given width keeping the aspect ratio: 2000 x 1500 with width 500 gives
        /// hRatio 4 and height 375. Returns null when the file cannot be decoded.
        /// </summary>
        public Stream ResizeImage(string filename, int width = 500)
        {
            var originalImage = BitmapFactory.DecodeFile(filename);

            if (originalImage != null)
            {
                var hRatio = originalImage.Width / (double) width;

                var resizedImage = Bitmap.CreateScaledBitmap(originalImage, width, (int) (originalImage.Height / hRatio),
                    true);
                // Recycling the full-size bitmap right after scaling releases its native pixel
                // memory early.
                originalImage.Recycle();

                var ms = new MemoryStream();
                // PNG is lossless, so Android ignores the quality argument here.
                resizedImage.Compress(Bitmap.CompressFormat.Png, 0, ms);

                return ms;
            }

            return null;
        }

        /// <summary>
        /// Same scaling as ResizeImage, but decodes from a stream and encodes JPEG at quality 80
        /// for a smaller result.
        /// </summary>
        public Stream ResizeImageStream(Stream imageStream, int width = 500)
        {
            var originalImage = BitmapFactory.DecodeStream(imageStream);

            if (originalImage != null)
            {
                var hRatio = originalImage.Width / (double) width;

                var resizedImage = Bitmap.CreateScaledBitmap(originalImage, width, (int) (originalImage.Height / hRatio),
                    true);

                var ms = new MemoryStream();
                resizedImage.Compress(Bitmap.CompressFormat.Jpeg, 80, ms);

                return ms;
            }

            return null;
        }


        /// <summary>
        /// Measures the text's drawn bounds with a throwaway TextView set to the font's typeface
        /// and, when positive, its size in sp; otherwise the TextView default size applies.
        /// Dividing by ScaledDensity converts pixels back to scaled units, e.g. 84 px at 2.8 gives
        /// 30.
        /// </summary>
        public double GetTextExtent(string text, Xamarin.Forms.Font font)
        {
            var rect = new Rect();
            var textView = new TextView(Application.Context);
            textView.Typeface = global::Xamarin.Forms.Platform.Android.FontExtensions.ToTypeface(font);
            if (font.FontSize > 0)
                textView.SetTextSize(Android.Util.ComplexUnitType.Sp, (float) font.FontSize);
            textView.Paint.GetTextBounds(text, 0, text.Length, rect);
            return rect.Width() / (double) Resources.System.DisplayMetrics.ScaledDensity;
        }

        
        public string DeviceModelName()
        {
            return Android.OS.Build.Model;
        }

        /// <summary>
        /// Requires API level above 23, so 24 or later, one level stricter than MarshmallowCheck.
        /// </summary>
        public bool DoesSupportPlatformLogin()
        {
            if ((int)Android.OS.Build.VERSION.SdkInt > 23)
                return true;

            return false;
        }
    }
}
