/*
 * Exposes an API URL to read, plus a method to replace it.
 */
namespace GARMEVIO.CoreApi.Client
{
    public interface IApiUrl
    {
        string Url { get; }
        void UpdateUrl( string newUrl );
    }
}
