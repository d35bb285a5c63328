namespace GARMEVIO.Mobile.Core.DataModels;

/// <summary>
/// Item tracking methods; MaterialItem is zero, so an unset value reads as MaterialItem, not None.
/// </summary>
public enum TrackingMethod
{
	MaterialItem,
	UniqueItem,
	QuantityItem,
	Kit,
	None
}
