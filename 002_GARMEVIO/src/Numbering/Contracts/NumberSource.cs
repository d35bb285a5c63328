/*
 * Records where a number came from: the system or a user.
 */
namespace GARMEVIO.Numbering.Contracts
{
    public enum NumberSource
    {
        System = 1,
        User = 2,
        /// <summary>
        /// Default is an alias of System (value 1), so Default == System is true. No member is 0,
        /// so default(NumberSource) matches no named value.
        /// </summary>
        Default = System
    }
}
