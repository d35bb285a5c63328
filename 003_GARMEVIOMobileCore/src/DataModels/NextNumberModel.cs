/*
 * Value type wrapping a single next-number integer, which is zero when default-constructed.
 */
namespace GARMEVIO.Mobile.Core.DataModels
{
    public struct NextNumberModel
    {
        public int NextNumber { get; set; }
    }
}
