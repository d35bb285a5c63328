/*
 * Holds, for one org and number type, the last used system number and the last used user number,
 * both kept as strings.
 */
namespace GARMEVIO.Numbering.Contracts
{
    using GARMEVIO.Lists.Contracts;

    public class CurrentNumbersDto
    {
        public string OrgId { get; set; }
        public NumberType NumberType { get; set; }
        public string LastUsedSystemNumber { get; set; }
        public string LastUsedUserNumber { get; set; }
    }
}
