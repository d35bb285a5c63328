/*
 * Pairs a channel's Guid and name with one org's id and name.
 */
using System;

namespace GARMEVIO.Users.Contracts
{
    public class ChannelOrgDto
    {
        public Guid ChannelId { get; set; }
        public string ChannelName { get; set; }
        public string OrgId { get; set; }
        public string OrgName { get; set; }
    }
}
