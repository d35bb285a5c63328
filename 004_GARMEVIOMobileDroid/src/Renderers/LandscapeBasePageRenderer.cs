using Android.Content;
using Android.Content.PM;
using Android.Views;
using GARMEVIO.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(GARMEVIO.Mobile.Core.Pages.LandscapeBasePage), typeof(LandscapeBasePageRenderer))]
namespace GARMEVIO.Mobile.Droid.Renderers
{
    public class LandscapeBasePageRenderer : PageRenderer
    {
        private ScreenOrientation _previousOrientation = ScreenOrientation.Unspecified;
        public LandscapeBasePageRenderer(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Need to reset orientation when navigating away
        /// </summary>
        /// <param name="visibility"></param>
        protected override void OnWindowVisibilityChanged(ViewStates visibility)
        {
            base.OnWindowVisibilityChanged(visibility);

            // Assumes the renderer's Context is an Activity; any other context makes this cast
            // throw.
            var activity = (Android.App.Activity)Context;

            //When page hides, restore orientation.
            if (visibility == ViewStates.Gone)
            {
                //if no previous value, portrait is probably a safe value, otherwise set back to the one prior to this page
                activity.RequestedOrientation = _previousOrientation == ScreenOrientation.Unspecified ? ScreenOrientation.Portrait : _previousOrientation;

                // Gone and Visible are the only states handled; Invisible leaves orientation
                // unchanged.
                return;
            }

            //When page appears, check and set orientation.
            if (visibility == ViewStates.Visible)
            {
                // Captured only once per renderer, so a second appearance keeps the orientation
                // from before the first and not Landscape set here.
                if (_previousOrientation == ScreenOrientation.Unspecified)
                {
                    _previousOrientation = activity.RequestedOrientation;
                }
                activity.RequestedOrientation = ScreenOrientation.Landscape;
            }
        }
    }
}
