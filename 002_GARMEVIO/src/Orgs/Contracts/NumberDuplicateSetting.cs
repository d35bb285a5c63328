/*
 * Sets how an organisation treats a number that already exists: Prevent (0, the default value) or
 * Warn.
 */
namespace GARMEVIO.Orgs.Contracts
{
    public enum NumberDuplicateSetting
    {
        Prevent = 0,
        Warn = 1,
    }
}
