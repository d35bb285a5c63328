/*
 * Eight item kinds; UniqueItem is 2 here but 1 in ItemTracking, so numeric casts between these
 * enums change the name.
 */
namespace GARMEVIO.Mobile.Core.ViewModels
{
    public enum ItemType { None, MaterialItem, UniqueItem, QuantityItem, Kit, Employee, Location, Unknown }
}
