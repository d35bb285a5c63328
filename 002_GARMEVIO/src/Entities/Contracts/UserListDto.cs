/*
 * Pairs a user id with a display name for listing users.
 */
using System;

namespace GARMEVIO.Entities.Contracts
{
    public class UserListDto
    {
        public Guid UserId { get; set; }

        public string Name { get; set; }
    }
}
