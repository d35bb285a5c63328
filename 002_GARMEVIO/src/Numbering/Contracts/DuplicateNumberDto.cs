/*
 * Wraps one text description of a duplicate number; NextNumberDto holds a list of these.
 */
namespace GARMEVIO.Numbering.Contracts
{
    public class DuplicateNumberDto
    {
        public string Description { get; set; }
    }
}
