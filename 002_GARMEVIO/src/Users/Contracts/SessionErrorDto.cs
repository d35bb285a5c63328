/*
 * Names a Field and an error Code for one failed session check.
 */
namespace GARMEVIO.Users.Contracts
{
    public class SessionErrorDto
    {
        public string Field { get; set; }
        public string Code { get; set; }
    }
}
