/*
 * Picked flag for one line, with the ticket id carried as a string rather than a Guid.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class PickTicketModelStatusDto
    {
        public Guid Id { get; set; }

        public bool Picked { get; set; }
        public string PickTicketId { get; set; }
    }
}
