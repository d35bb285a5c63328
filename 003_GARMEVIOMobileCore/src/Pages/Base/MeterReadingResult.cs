/*
 * Carries a meter level string and a cancel flag, which is false unless passed explicitly.
 */
namespace GARMEVIO.Mobile.Core.Pages.Base;
public  class MeterReadingResult
{
    public MeterReadingResult(string meterLevel, bool isCanceled = false)
    {
        MeterLevel = meterLevel;
        IsCanceled = isCanceled;
    }
    public string MeterLevel { get; set; }
    public bool IsCanceled { get; set; }
}
