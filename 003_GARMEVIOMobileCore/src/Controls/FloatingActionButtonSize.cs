/*
 * Two button sizes; Normal is the first, zero member and so the default.
 */
namespace GARMEVIO.Mobile.Core.Controls;

public enum FloatingActionButtonSize
{
	Normal,
	Mini
}
