/*
 * Holds a number source and whether user numbers are allowed.
 */
namespace GARMEVIO.Numbering.Contracts
{
    public class PreExistingNumberDto
    {
        public NumberSource Source { get; set; }
        public bool AllowUserNumbers { get; set; }
    }
}
