/*
 * Supplies the list view caching strategy, which is fixed at retaining each element.
 */
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core
{
    public static class DeviceHelper
    {

        public static ListViewCachingStrategy GetDefaultDeviceCachingStrategy() => ListViewCachingStrategy.RetainElement;
    }
}
