/*
 * Applies a brand theme to the running app. Two listed package names get the default menu text and
 * home URL. Any other package fetches a theme with an unauthenticated GET. If a theme arrives, its
 * colors go to the status bar and the application resources, and its logos and home URL go to the
 * shared material settings. The nested DTO classes receive the server payload, and BrandTheme and
 * ColorPalette turn it into Xamarin.Forms colors and image sources. ApplyTheme writes to the
 * resource dictionary of Application.Current, so that object must exist before the call.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.Services
{
    public partial class ThemeService : BaseService
    {
        private readonly IStatusBarThemeService _statusBarTheme;

        public ThemeService()
        {
            // Resolved through the XLabs container, so an IStatusBarThemeService must be
            // registered before this constructor runs.
            _statusBarTheme = Resolver.Resolve<IStatusBarThemeService>();
        }

        public async Task ApplyTheme()
        {
            // The Essentials type is named in full because the unqualified AppInfo below is a
            // different type, the one holding Material and WebsiteURL.
            switch (Xamarin.Essentials.AppInfo.PackageName)
            {
                case "com.valvoto.mobile":
                case "com.valvoto.twmobile":
                    SetDefaultTheme();
                    break;
                default:
                    var theme = await GetSageTheme();

                    if (theme != null)
                    {
                        // GradientStart colors both the status bar and BrandDark, and GradientEnd
                        // becomes BrandLight.
                        _statusBarTheme.SetStatusBarColor(theme.Palette.GradientStart);
                        Application.Current.Resources["Brand"] = theme.Palette.Base;
                        Application.Current.Resources["BrandLight"] = theme.Palette.GradientEnd;
                        Application.Current.Resources["BrandDark"] = theme.Palette.GradientStart;
                        AppInfo.Material.ProductLogo = theme.ProductLogo;
                        AppInfo.Material.BrandLogo = theme.BrandLogo;
                        // A theme without a home URL falls back to the same site the default theme
                        // uses.
                        AppInfo.Material.HomePageUrl = theme.HomePageUrl ?? AppInfo.WebsiteURL;
                        AppInfo.Material.WarehouseMenuText = "Warehouse";
                        AppInfo.Material.FieldMenuText = "Field";
                    }
                    else
                        SetDefaultTheme();
                    break;
            }
        }

        private async Task<BrandTheme> GetSageTheme()
        {
            var response =
                await HttpNonAuthenticatedRequest<BrandThemeDto>(
                    HttpMethod.Get,
                    "Themes/SageTheme?devicePlatform=" + Device.RuntimePlatform
                );

            // The call must report success and carry a body; otherwise null makes ApplyTheme fall
            // back to the default theme.
            if (response.IsSuccess && response.Response != null)
                return new BrandTheme(response.Response);

            return null;
        }

        private void SetDefaultTheme()
        {
            AppInfo.Material.WarehouseMenuText = "Warehouse";
            AppInfo.Material.FieldMenuText = "Field";
            AppInfo.Material.HomePageUrl = AppInfo.WebsiteURL;
        }

        private class BrandTheme
        {
            private readonly byte[] _productLogoBuffer;
            private readonly byte[] _brandLogoBuffer;
            private readonly string _homePageUrl;
            public ColorPalette Palette { get; }

            /// <summary>
            /// Each access builds a new ImageSource whose factory opens a fresh MemoryStream over
            /// the same buffer, so the image can be loaded more than once without reusing a
            /// consumed stream.
            /// </summary>
            public ImageSource BrandLogo =>
                ImageSource.FromStream(() => new MemoryStream(_brandLogoBuffer));

            public ImageSource ProductLogo =>
                ImageSource.FromStream(() => new MemoryStream(_productLogoBuffer));

            public string HomePageUrl => _homePageUrl;

            public BrandTheme(BrandThemeDto dto)
            {
                Palette = new ColorPalette(dto.Palette);
                _productLogoBuffer = dto.ProductLogo;
                _brandLogoBuffer = dto.BrandLogo;
                _homePageUrl = dto.ThemeHomeUrl;
            }
        }

        private partial class ColorPalette
        {
            public ColorPalette(ColorPaletteDto dto)
            {
                // Explicit casts convert each System.Drawing color from the payload into its
                // Xamarin.Forms equivalent.
                Base = (Xamarin.Forms.Color)dto.Base;
                GradientStart = (Xamarin.Forms.Color)dto.GradientStart;
                GradientEnd = (Xamarin.Forms.Color)dto.GradientEnd;
                ForeColor = (Xamarin.Forms.Color)dto.ForeColor;
            }
        }

        private class ColorPaletteDto
        {
            public System.Drawing.Color Base { get; set; }
            public System.Drawing.Color GradientStart { get; set; }
            public System.Drawing.Color GradientEnd { get; set; }
            public System.Drawing.Color ForeColor { get; set; }
        }

        private class BrandThemeDto
        {
            public ColorPaletteDto Palette { get; set; }
            public string ThemeHomeUrl { get; set; }
            public byte[] BrandLogo { get; set; }
            public byte[] ProductLogo { get; set; }
        }
    }
}
