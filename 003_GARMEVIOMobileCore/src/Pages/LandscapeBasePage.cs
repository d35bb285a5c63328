/*
 * Abstract base for pages meant for landscape, adding nothing to BasePage.
 */
namespace GARMEVIO.Mobile.Core.Pages
{
    public abstract class LandscapeBasePage : BasePage
    {
        protected LandscapeBasePage()
        {
        }
    }
}
