/*
 * Carries a scan result text and a flag for whether it has already been fired.
 */
namespace GARMEVIO.Mobile.Core.Pages
{
    public class BarcodeScanResult
    {
        public bool ResultAlreadyFired { get; set; }
        public string Result { get; set; }
    }
}
