/*
 * Pairs a byte-sized priority level id with its name.
 */
namespace GARMEVIO.Mobile.Core.DataModels.View
{
    public class PriorityLevelModel
    {
        public byte PriorityLevelId { get; set; }

        public string Name { get; set; }
    }
}
