/*
 * HTTP verbs, with GET first at 0; distinct from the System.Net.Http class.
 */
namespace GARMEVIO.Mobile.Shared.Model
{
    public enum HttpMethod
    {
        GET,
        POST,
        PUT,
        DELETE,
        OPTIONS,
        PATCH
    }
}
