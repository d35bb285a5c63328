using System;
using System.Collections.Generic;

namespace GARMEVIO.Returns.Contracts
{
    /// <summary>
    /// A return ticket as IReturnsService lists and loads it, with its lines.
    /// </summary>
    public class ReturnTicketViewDto
    {
        public Guid Id { get; set; }
        public int Number { get; set; }
        public Guid UserId { get; set; }
        public Guid LocationId { get; set; }
        public string Location { get; set; }
        public Guid? ReturnToId { get; set; }
        public string ReturnTo { get; set; }
        public DateTimeOffset? DueDate { get; set; }
        public List<ReturnTicketLineDto> Items { get; set; }
    }
}
