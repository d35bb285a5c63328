/*
 * Exposes an auth token to read, plus a method to replace it.
 */
namespace GARMEVIO.CoreApi.Client
{
    public interface IApiAuthToken
    {
        string AuthToken{ get;}
        void UpdateAuthToken( string newAuthToken );
    }
}
