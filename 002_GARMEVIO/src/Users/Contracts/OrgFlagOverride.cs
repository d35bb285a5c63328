/*
 * Names one flag and the string value that overrides it.
 */
namespace GARMEVIO.Users.Contracts
{
    public class OrgFlagOverride
    {
        public string FlagName { get; set; }
        public string OverrideValue { get; set; }
    }
}
