/*
 * Returns a token as Base64 text, with a message.
 */
namespace GARMEVIO.Workforce.Contracts
{
    public class CreateWorkforceTokenResponse
    {
        public string Base64Token { get; set; }
        public string Message { get; set; }
    }
}
