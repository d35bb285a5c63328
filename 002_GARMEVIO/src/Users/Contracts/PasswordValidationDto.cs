/*
 * Reports whether a password passed validation, with an accompanying message.
 */
namespace GARMEVIO.Users.Contracts
{
    public class PasswordValidationDto
    {
        public bool IsValid { get; set; }
        public string Message { get; set; }
    }
}
