/*
 * Holds the single product feature key carried by a report template's Permissions.
 */
namespace GARMEVIO.CustomReports.Contracts;

public class ReportPermissionsDto
{
    public string ProductFeatureKey { get; set; } = null!;
}
