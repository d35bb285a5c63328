/*
 * Ranks priority from Low 1 to High 3; zero has no name.
 */
namespace GARMEVIO.Service.Contracts
{
    public enum PriorityLevel
    {
        Low = 1,
        Normal = 2,
        High = 3
    }
}
