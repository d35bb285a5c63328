/*
 * Minimal user record: entity id, first and last name, and email.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class UserDto
    {
        public Guid TwEntityId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
    }
}
