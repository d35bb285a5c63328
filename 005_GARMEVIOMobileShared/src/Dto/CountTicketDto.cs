/*
 * Request bodies for count tickets; the create request inherits the entity id and adds a summary.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class CountTicketRequestDto
    {        
        public Guid EntityId { get; set; }
    }
    public class CreateCountTicketRequestDto : CountTicketRequestDto
    {
        public string Summary { get; set; }
    }
}
