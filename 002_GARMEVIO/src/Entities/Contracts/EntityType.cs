/*
 * Distinguishes Location (0) from Employee (1) entities.
 */
namespace GARMEVIO.Entities.Contracts
{
    public enum EntityType
    {
        Location = 0,
        Employee = 1
    }
}
