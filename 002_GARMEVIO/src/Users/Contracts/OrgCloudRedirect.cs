/*
 * Links an org and a NavConstant to a CloudPath, with an IsEnabled flag alongside.
 */
namespace GARMEVIO.Users.Contracts
{
    public class OrgCloudRedirect
    {
        public string NavConstant { get; set; }
        public string OrgId { get; set; }
        public string CloudPath { get; set; }
        public bool IsEnabled { get; set; }
    }
}
