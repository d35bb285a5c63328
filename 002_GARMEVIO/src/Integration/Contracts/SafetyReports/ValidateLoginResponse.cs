/*
 * Returns a nullable user id with a message about the login check.
 */
namespace GARMEVIO.Integration.Contracts.SafetyReports
{
    public class ValidateLoginResponse
    {
        public int? UserId { get; set; }
        public string Message { get; set; }
    }
}
