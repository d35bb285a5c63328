/*
 * Holds a replaceable base URL that service and method paths extend.
 */
namespace GARMEVIO.CoreApi.Client
{
    public class ApiUrl : IApiUrl
    {
        public string Url { get; private set; }

        public void UpdateUrl(string newUrl)
        {
            Url = newUrl;
        }
    }
}
