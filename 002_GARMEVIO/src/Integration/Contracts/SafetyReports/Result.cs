/*
 * Reports a success flag and a message.
 */
namespace GARMEVIO.Integration.Contracts.SafetyReports
{
    public class Result
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
