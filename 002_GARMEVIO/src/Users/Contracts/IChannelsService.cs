/*
 * Declares one lookup that returns a ChannelOrgDto for a Principal, in a blocking and a
 * Task-returning form.
 */
#region Using Statements

#region System
using System.Threading.Tasks;
#endregion

using GARMEVIO.Users.Client;

#endregion //Using Statements


namespace GARMEVIO.Users.Contracts
{
    public interface IChannelsService
    {
        ChannelOrgDto GetChannelOrg(Principal p);
        Task<ChannelOrgDto> GetChannelOrgAsync(Principal p);
    }
}
