/*
 * Two cost code selection scopes; CostCenterSpecific is zero and so the default.
 */
namespace GARMEVIO.Mobile.Core.DataModels;

public enum CostCodeSelectionType
{
	CostCenterSpecific,
	Global
}
