/*
 * Defines the scan page as a Xamarin.Forms ContentPage whose parameterless constructor has an
 * empty body, so creating the page runs no setup of its own: it neither builds controls nor loads
 * markup.
 */
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared.Model;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;
using XLabs.Ioc;
using m = TechnologySolutions.Rfid.AsciiProtocol.Messages;
using r = TechnologySolutions.Rfid.AsciiProtocol;
using Button = Xamarin.Forms.Button;

namespace GARMEVIO.Mobile.Core.Pages
{
    public partial class ScanWirelessItemsPage : ContentPage
    {
        public ScanWirelessItemsPage()
        {
        }
    }
}
