/*
 * Records one number for an org with its type, source and user, each given both as an enum or id
 * value and as a string, plus a creation time and an optional save time.
 */
namespace GARMEVIO.Numbering.Contracts
{
    using System;
    using GARMEVIO.Lists.Contracts;

    public class NumberHistoryDto
    {
        public string OrgId { get; set; }
        public NumberType NumberType { get; set; }
        public string Number { get; set; }
        public NumberSource NumberSource { get; set; }
        public Guid UserId { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public DateTimeOffset? SavedOn { get; set; }
        public string Type { get; set; }
        public string Source { get; set; }
        public string User { get; set; }
    }
}
