/*
 * Four tracking kinds with None at 0, so an unset value reads as None.
 */
namespace GARMEVIO.Mobile.Core.ViewModels
{
    public enum ItemTracking { None, UniqueItem, QuantityItem, MaterialItem }
}
