/*
 * Groups desktop title text, a homepage URL, a ColorPalette and a brand logo name.
 */
namespace GARMEVIO.Users.Contracts
{
    public class Theme
    {
        public string DesktopTitleBarProductDescription { get; set; }
        public string DesktopHomepageUrl { get; set; }
        public ColorPalette ColorPalette { get; set; }
        public string BrandLogoName { get; set; }
    }
}
