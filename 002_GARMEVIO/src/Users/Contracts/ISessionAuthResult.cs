/*
 * A concrete class holding only a Message string.
 */
namespace GARMEVIO.Users.Contracts
{
    public class ISessionAuthResult
    {
        public string Message { get; set; }
    }
}
