/*
 * Button that defaults to a white background, black text and a 3-unit corner radius. It
 * upper-cases its own Text whenever any property change is raised while Capitalised is true.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    public class EButton : Button
    {
        bool capitalised;

        public bool Capitalised
        {
            get { return capitalised; }
            set
            {
                if (capitalised == value) return;

                capitalised = value;
                OnPropertyChanged();
            }
        }

        public EButton()
        {
            Capitalised = true;

            FontSize = 17;
            BackgroundColor = Color.Gray;
            CornerRadius = 3;

            FontSize = 15;
            VerticalOptions = LayoutOptions.EndAndExpand;

            BackgroundColor = AppInfo.Material.Colour.White;
            TextColor = AppInfo.Material.Colour.Black;
            Capitalised = true;
        }

        /// <summary>
        /// Runs on every property change, not just Text. Assigning the upper-cased Text re-enters
        /// this method. The repeat stops because the value is then unchanged and raises no further
        /// change. Turning Capitalised off later does not restore the original casing.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (Text != null && Capitalised)
            {
                Text = Text.ToUpper();
            }
        }
    }
}
