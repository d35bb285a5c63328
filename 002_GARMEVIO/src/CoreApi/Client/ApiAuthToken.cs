/*
 * Stores one authorization token string; UpdateAuthToken overwrites it with any value, null
 * included.
 */
namespace GARMEVIO.CoreApi.Client
{
    public class ApiAuthToken : IApiAuthToken
    {
        public string AuthToken { get; private set; }

        public void UpdateAuthToken(string newToken)
        {
            AuthToken = newToken;
        }
    }
}
