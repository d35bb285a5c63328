/*
 * Menu text cell whose text colour depends on the running app's package name: white for two
 * specific package identifiers and the theme's PrimaryDark for any other.
 */
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Cells
{
    public class MenuCell : TextCell
    {
        public MenuCell()
        {
            // This is fully qualified because the unqualified AppInfo in this code names the app's
            // styling class.
            var identifer = Xamarin.Essentials.AppInfo.PackageName;

            switch (identifer)
            {
                case "com.valvoto.mobile":
                case "com.valvoto.twmobile":
                    {
                        TextColor = AppInfo.Material.Colour.White;
                        break;
                    }

                default:
                    {
                        TextColor = AppInfo.Material.Colour.PrimaryDark;
                        break;
                    }
            }
        }
    }
}
