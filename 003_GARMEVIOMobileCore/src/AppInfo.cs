/*
 * Holds app-wide settings and shared state as static members: limits, a navigation gate, a
 * scanner-tone counter, return and search flags, API endpoint selection, and layout, font and
 * colour values scaled to the device. Api.BaseUrl loads the stored base address on first use and
 * configures the shared CoreApiService with the core host that MapUrl derives from it. When the
 * GARMEVIO_DEV_URL variable is set, MapUrl, ApiUrls and the login and cloud addresses switch to
 * the local development targets instead. DeviceSpec fetches the screen size once, and the Material
 * sizes and fonts scale from it. The XLabs Resolver and the Forms DependencyService both need
 * IDeviceDataService registered, and the Resolver also needs AppService, before these members are
 * read.
 */
using System;
using System.Linq;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Services;
using Xamarin.Forms;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core
{
    public static class AppInfo
    {
        /// <summary>
        /// Like the other const members here, this value is copied into calling code at compile
        /// time, so assemblies that use it must be rebuilt after a change.
        /// </summary>
        public const string DATABASE_NAME = "twfield.db";

        public static bool UIDebug = false;


        public const uint LayerFadeTime = 250;

        public const int MaximumQuantity = 1000000;

        public const int MaximumMeterLevel = 1000000000;

        public const int CachedImageRetryDelay = 10000;

        public const int CachedImageRetryCount = 0;

        /// <summary>
        /// Does this file have a licence for field and/or warehouse.
        /// </summary>
        public static bool HasFieldLicence = false;
        public static bool HasWarehouseLicence = false;

        /// <summary>
        /// True from the moment IsNavigationAvailable claims the gate until FinishedNavProcess
        /// releases it.
        /// </summary>
        private static bool _hasStartedNavProcess = false;

        public const int ModalDelay = 1000;

        /// <summary>
        /// Net count of EnableScannerTone calls minus DisableScannerTone calls since the last
        /// reset; it can go below zero.
        /// </summary>
        private static int _toneCount = 0;

        public const double TslToneWaitTime = 0.3;

        /// <summary>
        /// Single shared client that Api.LoadUrl sets up with the core API address and session
        /// token.
        /// </summary>
        public static CoreApiService CoreApiService = new CoreApiService();

        // DEV - leave false for release
        public static bool IsDevelop = false;

        /// <summary>
        /// Evaluated on every read, so changing IsDevelop at run time changes which key later
        /// callers get.
        /// </summary>
        public static string InsightKey
            => IsDevelop
                ? "YOUR_DEV_INSIGHTS_KEY"
                : "YOUR_LIVE_INSIGHTS_KEY";

        public static string DevInsightKey
            => "YOUR_DEV_INSIGHTS_KEY";

        public static string LiveInsightKey
            => "YOUR_LIVE_INSIGHTS_KEY";


        /// <summary>
        /// Plain flag with no other logic; SetIsFromReturn and IsFromReturn write and read it, and
        /// so can any code, since the field is public.
        /// </summary>
        public static bool _isFromReturn = false;

        public static bool _isFromSearch = false;

        /// <summary>
        /// True only when both licence flags are set; either one alone gives false.
        /// </summary>
        public static bool LoginBothLicences => HasWarehouseLicence && HasFieldLicence;
        /// <summary>
        /// For example, two enables and one disable leave the count at 1, so the tone sounds; a
        /// disable at 0 takes it to -1, and a single enable then only brings it back to 0, which is
        /// still silent.
        /// </summary>
        public static bool SoundScannerTone => _toneCount > 0;

        /// <summary>
        /// Reset the scanner count to 0.
        /// </summary>
        public static void ResetToneCount() => _toneCount = 0;

        /// <summary>
        /// Disable the scanner tone.
        /// </summary>
        public static void DisableScannerTone() => _toneCount--;

        /// <summary>
        /// Enable the scanner tone.
        /// </summary>
        public static void EnableScannerTone() => _toneCount++;

        public static void SetIsFromReturn(bool flag)
        {
            _isFromReturn = flag;
        }

        public static bool IsFromReturn()
        {
            return _isFromReturn;
        }

        public static void SetIsFromSearch(bool flag)
        {
            _isFromSearch = flag;
        }

        public static bool IsFromSearch()
        {
            return _isFromSearch;
        }

        public static string WebsiteURL
        {
            get
            {
                // Only Android gets its own page; every other platform, iPad included, gets the
                // iOS page.
                if (Device.RuntimePlatform == Device.Android) return "https://www.vendor.example/app/android";
                return "https://www.vendor.example/app/ios";
            }
        }

        public static string PrivacyURL => "https://www.vendor.example/privacy-mobile";
        public static string ForgotPasswordURL => "https://cloud.east.vendor-net.example/forgotpassword";

        /// <summary>
        /// A set dev URL wins over any input and becomes that URL on port 3007. Otherwise each
        /// mobile API address that MapClusterNameToMobileApiUrl can return maps to the core host of
        /// the same cluster, the extra address from ApiUrls also maps to the east core host, and
        /// any other input, including null, falls back to the east core host.
        /// </summary>
        public static string MapUrl(string url) =>
            _devUrl != null ? _devUrl + ":3007" : url == "https://api.vendor-net.example/" || url == "https://prodha-api-mobile.vendor.example/"
                ? "https://api-core-east.vendor.example"
                : url == "https://ae2-mobile.vendor.example/"
                    ? "https://api-core-central.vendor.example"
                    : url == "https://aw2-mobile.vendor.example/"
                        ? "https://api-core-west.vendor.example"
                        : "https://api-core-east.vendor.example";

        public static string MapClusterNameToMobileApiUrl(string clusterName)
        {
            // Matching ignores case, so "East" and "EAST" both hit the east branch; a null name
            // throws before any case is tried.
            switch (clusterName.ToLower())
            {
                case "east":
                    return "https://prodha-api-mobile.vendor.example/";
                case "central":
                    return "https://ae2-mobile.vendor.example/";
                case "west":
                    return "https://aw2-mobile.vendor.example/";
                case "local":
                    // With no dev URL set, concatenating null gives just ":3007", which MapUrl
                    // then sends to its east fallback.
                    return _devUrl + ":3007";
                // Unknown cluster names get the east mobile address.
                default:
                    return "https://prodha-api-mobile.vendor.example/";
            }
        }

        public static bool IsNavigationAvailable()
        {
            // The first caller takes the gate and gets true, and every later call gets false until
            // FinishedNavProcess runs, so overlapping navigations are dropped rather than queued.
            if (!_hasStartedNavProcess)
            {
                _hasStartedNavProcess = true;
                return true;
            }

            return false;
        }

        public static void FinishedNavProcess()
        {
            _hasStartedNavProcess = false;
        }

        public static void TryNavigation(Action action)
        {
            // Runs the action only when the gate is free and releases the gate right after it
            // returns; a null action still takes and releases the gate.
            if (IsNavigationAvailable())
            {
                action?.Invoke();
                FinishedNavProcess();
            }
        }
        //Show the network activity indicator if it is supported by the platform
        public static void ShowNetworkActivity(bool state)
        {
            // Looks up the platform service through DependencyService on each call, unlike the
            // members that go through the XLabs Resolver, so it needs an implementation registered
            // there.
            DependencyService.Get<IDeviceDataService>().ShowNetworkActivity(state);
        }

        /// <summary>
        /// The customer app's package (".twmobile") keeps the default chrome.
        /// </summary>
        public static bool GetIsTracWebCustomer() =>
            Xamarin.Essentials.AppInfo.PackageName?.EndsWith(".twmobile") == true;

        /// <summary>
        /// The device can scan codes with its camera.
        /// </summary>
        public static bool IsDeviceScanningAvailable => Resolver.Resolve<IDeviceDataService>().HasCamera();

        public static class Language
        {
            public static class Strings
            {
                public static class ReturnPages
                {
                    public static string EnterOrScanSKU => "Enter or Scan SKU";
                }
            }
        }

        public static class Material
        {
            /// <summary>
            /// The URL where the anonymous (without branding) homepage lives (in the www folder)
            /// </summary>
            public static string HomePageUrl { get; set; }
            public static ImageSource ProductLogo { get; set; }
            public static ImageSource BrandLogo { get; set; }
            public static string WarehouseMenuText { get; set; }
            public static string FieldMenuText { get; set; }

            public static class Opacity
            {
                public static double ButtonOpacity => 1;
                public static double FabOpacity => 1;
            }

            public static class Messages
            {
                public static string UnavailableApi => "The api is currently unavailable, please try again later.";
            }

            public static class Colour
            {
                public static Color PrimaryBackground => Color.FromHex("#FFFFFF");
                public static Color SecondaryBackground => Color.FromHex("#EFEFEF");
                public static Color SecondaryLight => Color.FromHex("#ECECEC");
                public static Color PrimaryLight => Color.FromHex("#FFFFFF");
                /// <summary>
                /// These three read the app's resource dictionary on each access, so
                /// Application.Current must exist and hold a Color under each key.
                /// </summary>
                public static Color Brand => (Color)(Application.Current.Resources["Brand"]);
                public static Color BrandLight => (Color) (Application.Current.Resources["BrandLight"]);
                public static Color BrandDark => (Color) (Application.Current.Resources["BrandDark"]);
                public static Color DefaultTextDark => Color.FromHex("#757575");
                public static Color BarBackgroundColor => Color.FromHex("#20333C");
                public static Color PrimaryDark => Color.FromHex("#2B2B2B");
                public static Color SecondaryDark => Color.FromHex("#9F9999");
                public static Color SecondaryMid => Color.FromHex("#BFBFBF");
                public static Color ComplimentaryColour => Color.FromHex("#2A5FBB");
                /// <summary>
                /// The integer overload takes channels from 0 to 255, so this is a light grey at
                /// alpha 210 of 255, about 82 percent.
                /// </summary>
                public static Color FadeColor => Color.FromRgba(241, 241, 241, 210);
                public static Color PrimaryAlert => Color.FromHex("#F10000");
                public static Color BlueGrey => Color.FromHex("#B2C0D1");
                public static Color DarkBlue => Color.FromHex("#3A4168");
                /// <summary>
                /// The double overload takes channels from 0 to 1, giving a near-black at 50
                /// percent alpha.
                /// </summary>
                public static Color FadeGrey => Color.FromRgba(0.1,0.1,0.1, 0.5);
                public static Color Transparent => Color.Transparent;
                public static Color White => Color.FromHex("#FFFFFF");
                public static Color Black => Color.FromHex("#000000");
                public static Color TextGrey => Color.FromHex("#999999");
                public static Color TextDarkGrey => Color.FromHex("#434343");
                public static Color LightGrey => Color.FromHex("#ECECEC");
                public static Color BrandBlack => Color.FromHex("#444444");
                public static Color SettingsBackground => Color.FromHex("#F6F6F6");
            }

            public static class Size
            {
                public static double SubTitle => 48;
                /// <summary>
                /// Scaled sizes are truncated to int. On iOS with a 414-wide screen the factor is
                /// 1.104, so PaddingSmall is 8 and PaddingLarge is 17; on Android the factor is 1
                /// and the base values pass through unchanged.
                /// </summary>
                public static int PaddingSmall => (int) (8 * DeviceSpec.ResizeFactor);
                public static int PaddingLarge => (int)(16 * DeviceSpec.ResizeFactor);
                public static int PaddingExtraLarge => (int)(32 * DeviceSpec.ResizeFactor);
                public static int CellHeightSmall => (int)(48 * DeviceSpec.ResizeFactor);
                public static int CellHeightSchmedium => (int)(60 * DeviceSpec.ResizeFactor);
                public static int CellHeightMedium => (int)(72 * DeviceSpec.ResizeFactor);

                public static int CellHeightLarge => (int) (88 * DeviceSpec.ResizeFactor);
                public static int CellHeightLarger => (int) (112 * DeviceSpec.ResizeFactor);
                public static int CellHeightLargest => (int) (156 * DeviceSpec.ResizeFactor);
                public static int CellEditorHeight => (int) (120 * DeviceSpec.ResizeFactor);
                public static int SmallCellEditorHeight => (int) (168 * DeviceSpec.ResizeFactor);
                /// <summary>
                /// Built from the platform's Large named size for Image, not from ResizeFactor; the
                /// wide variant multiplies this already truncated width by 1.5 and truncates again.
                /// </summary>
                public static int ThumbnailWidth => (int) (Device.GetNamedSize(NamedSize.Large, typeof (Image)) * 2);
                public static int IconWidth => (int) (Device.GetNamedSize(NamedSize.Large, typeof (Image)) * 2.25);
                public static int ThumbnailWideWidth => (int) (ThumbnailWidth*1.5f);
                public static int ThumbnailRightPadding => (int) (22 * DeviceSpec.ResizeFactor);
                /// <summary>
                /// Follows the cached screen width, so a 375-wide screen gives 150 here and about
                /// 206 for ButtonWidthMedium.
                /// </summary>
                public static double ImageStackHeight => AppInfo.DeviceSpec.ScreenSize.Width / 2.5;
                public static double ButtonHeightMedium => 50;
                public static double ButtonWidthMedium => AppInfo.DeviceSpec.ScreenSize.Width * 0.55f;
                public static double ButtonWidthExtraSmall => 75;
                public static double ButtonWidthSmall => 100;
                public static double ImageSizeSmall => 56;
                public static double ImageSizeMedium => 112;
                public static double CellDetailHeight => 100;
            }

            public static class Font
            {
                /// <summary>
                /// Computed once, when Font is first touched, so reading any font triggers the
                /// screen size lookup and needs IDeviceDataService registered; on a screen 533 high
                /// it is 3, otherwise 0.
                /// </summary>
                private static int _adjustment =
                    DeviceSpec.PhoneType == PhoneModel.AndroidLowRes ? 3 : 0;

                /// <summary>
                /// With an adjustment of 3 and a Large named size of 22, Larger gives 22 - 3.75 =
                /// 18.25, truncated to 18, and Large gives 22 - 2.25 = 19.75, truncated to 19.
                /// </summary>
                public static int Larger =>
                    (int) (Device.GetNamedSize(NamedSize.Large, typeof (Label)) - (_adjustment*1.25));
                public static int Large =>
                    (int) (Device.GetNamedSize(NamedSize.Large, typeof(Label)) - _adjustment*0.75);

                public static int Medium =>
                    (int) Device.GetNamedSize(NamedSize.Medium, typeof(Label)) - _adjustment;

                public static int Small => (int) Device.GetNamedSize(NamedSize.Small, typeof(Label)) - _adjustment;
                

            }

            public static class Icons
            {
                public static string CountedStamp => "CountedStamp.png";
                public static string GreenScannedStamp => "scanned_green.png";
                public static string RedScannedStamp => "scanned_red.png";
                public static string PickedStamp => "PickedStamp.png";
                public static string TransferredStamp => "TransferredStamp.png";
                public static string VerifiedStamp => "VerifiedStamp.png";
                public static string User => "icon_user.png";
                public static string Disclosure => "icon_disclosure.png";
                public static string Info => "icon_info.png";
                public static string MenuFab => "floating_menu.png";
                public static string CloseFab => "floating_close.png";
                public static string SearchFab => "floating_search.png";
                public static string ScanFab => "floating_scanner.png";
                public static string AddFab => "floating_add.png";
                public static string BinFab => "floating_bin.png";
                public static string NewFab => "floating_new.png";
                public static string ScanIcon => "icon_scan.png";
                public static string ListIcon => "list_icon.png";
                public static string VerifyTicketIcon => "verify_ticket_icon.png";
                /// <summary>
                /// These two return the same file names as GreenScannedStamp and RedScannedStamp.
                /// </summary>
                public static string ScannedGreenStamp => "scanned_green.png";
                public static string ScannedRedStamp => "scanned_red.png";
            }
        }

        public static class DeviceSpec
        {
            /// <summary>
            /// Starts as the default Size, which ScreenSize treats as not yet loaded.
            /// </summary>
            private static Size _screenSize = new Size();

            public static double ResizeFactor
            {
                get
                {
                    // Scales against a 375-point-wide screen, so a 320-wide screen gives about
                    // 0.853 and shrinks every scaled size.
                    if (Device.RuntimePlatform == Device.iOS) return ScreenSize.Width/375;
                    return 1;
                }
            }

            public static Size ScreenSize
            {
                get
                {
                    // The result is cached only once it differs from the default; a service that
                    // returns a zero size is asked again on every read.
                    if (_screenSize == default(Size))
                    {
                        _screenSize = Resolver.Resolve<IDeviceDataService>().GetScreenSize();
                    }

                    return _screenSize;
                }
            }

            /// <summary>
            /// The wider padding applies only to a screen exactly 736 high.
            /// </summary>
            public static int HorizontalPadding => PhoneType == PhoneModel.iPhone6Plus ? 20 : 15;

            public static int TopBarHeight =>
                DependencyService.Get<IDeviceDataService>().GetTopBarHeight();

            public static int CombinedTopBarHeight =>
                DependencyService.Get<IDeviceDataService>().GetCombinedBarHeight();

            /// <summary>
            /// This will only accurately distinguish between iPhone 4/5 and newer
            /// models on iOS. Since Android and iPad models are based on dp scaling
            /// they'll always be the same height so it doesn't matter. And for now we
            /// don't care about iPad.
            /// </summary>
            public static PhoneModel PhoneType
            {
                get
                {
                    // The height is truncated to int and must match one of these values exactly;
                    // any other height, such as an iPad's, counts as Android.
                    switch ((int) ScreenSize.Height)
                    {
                        case 480:
                            return PhoneModel.iPhone4;
                        case 533:
                            return PhoneModel.AndroidLowRes;
                        case 568:
                            return PhoneModel.iPhone5;
                        case 667:
                            return PhoneModel.iPhone6;
                        case 736:
                            return PhoneModel.iPhone6Plus;
                        default:
                            return PhoneModel.Android;
                    }
                }
            }

            public static double GetTextExtent(string text, Font font)
                => DependencyService.Get<IDeviceDataService>().GetTextExtent(text, font);
        }

        public static class Api
        {
            public static void ClearUrl()
            {
                // Emptying the cached address makes the next BaseUrl read call LoadUrl again.
                _baseUrl = string.Empty;
            }

            public static void LoadUrl()
            {
                // Reads the stored app settings through the Resolver, so AppService must be
                // registered before the first BaseUrl read.
                var s = Resolver.Resolve<AppService>().GetAppSetting();
                _baseUrl = s.BaseUrl;
                if (!string.IsNullOrEmpty(_baseUrl))
                {
                    // The shared client gets the mapped core host, not the stored mobile address,
                    // and an empty stored address leaves the client untouched.
                    CoreApiService.SetApiUrl(MapUrl(_baseUrl));
                    // A blank or whitespace token is skipped, so any token set earlier on the
                    // client stays in place.
                    if (!string.IsNullOrWhiteSpace(s.SessionToken))
                        CoreApiService.SetApiToken(s.SessionToken);
                }
            }

            private static string _baseUrl = default(string);

            public static string BaseUrl
            {
                get
                {
                    // If the stored setting is itself empty, every read reloads the settings and
                    // returns the empty value again.
                    if (string.IsNullOrEmpty(_baseUrl)) LoadUrl();
                    return _baseUrl;
                }
            }

            /// <summary>
            /// The dev override replaces the whole list with the single local address on port 3007.
            /// </summary>
            public static string[] ApiUrls => _devUrl != null ? new[] { _devUrl + ":3007" } : new[]
            {
                "https://api.vendor-net.example/",
                "https://prodha-api-mobile.vendor.example/",
                "https://ae2-mobile.vendor.example/",
                "https://aw2-mobile.vendor.example/"
            }.Where(a => a != default(string)).ToArray();

            /// <summary>
            /// Reading this can trigger LoadUrl through BaseUrl and with it the client setup.
            /// </summary>
            public static string ApiCoreUrl => MapUrl(BaseUrl);

            /// <summary>
            /// The dev login service listens on port 3003, separate from the 3007 port used for the
            /// API.
            /// </summary>
            public static string PlatformLoginUrl =>
                _devUrl != null
                    ? _devUrl + ":3003"
                    : "https://login.platform.example";

            /// <summary>
            /// Any non-null dev URL switches to the fixed local cloud address; the dev URL's own
            /// host is not used here.
            /// </summary>
            public static string CloudUrl =>
                _devUrl != default
                    ? "https://localhost:8000"
                    : "https://cloud.platform.example";
        }

        // Set by the GARMEVIO_DEV_URL environment variable (e.g. http://127.0.0.1) to point the app at this machine.
        private static string _devUrl = Environment.GetEnvironmentVariable("GARMEVIO_DEV_URL");

        public static class Embedded
        {
            public static string Terms => "terms.html";
        }
    }
}
