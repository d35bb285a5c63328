/*
 * Returns a nullable user id with a message, so a lookup can report no user.
 */
namespace GARMEVIO.Integration.Contracts.SafetyReports
{
    public class GetL9SafetyUserResponse
    {
        public int? UserId { get; set; }
        public string Message { get; set; }
    }
}
