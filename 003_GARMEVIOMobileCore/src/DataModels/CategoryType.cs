/*
 * Category kinds numbered 0 to 2: material, tool and template.
 */
namespace GARMEVIO.Mobile.Core.DataModels;

public enum CategoryType
{
	Material = 0,
	Tool = 1,
	Template = 2
}
