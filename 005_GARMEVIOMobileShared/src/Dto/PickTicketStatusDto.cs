/*
 * Status string for one pick ticket identified by Guid.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class PickTicketStatusDto
    {
        public Guid PickTicketId { get; set; }
        public string Status { get; set; }
    }
}
