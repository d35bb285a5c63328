/*
 * Marks a type as carrying a settable API URL string.
 */
namespace GARMEVIO.Mobile.Shared.Dto
{
    public interface IHasApiUrl
    {
        string ApiUrl { get; set; }
    }
}
