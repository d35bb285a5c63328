using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// A Frame around one view, with or without a shadow.
    /// </summary>
    public class EFrame : Frame
    {
        public EFrame(View content, bool hasShadow = true)
        {
            Content = content;
            HasShadow = hasShadow;
        }
    }
}
