/*
 * Returns a message together with a SessionDto.
 */
namespace GARMEVIO.Integration.Contracts.SafetyReports
{
    public class CreateSessionResponse
    {
        public string Message { get; set; }
        public SessionDto Session { get; set; }
    }
}
