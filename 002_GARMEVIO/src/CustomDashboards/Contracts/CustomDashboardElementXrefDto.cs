using System;

namespace GARMEVIO.CustomDashboards.Contracts;

/// <summary>
///     The dashboard element xref Dto class is a model which holds the dashboard element xref data.
/// </summary>
public class CustomDashboardElementXrefDto
{
    /// <summary>
    ///     Gets or sets the custom dashboard cross reference id.
    /// </summary>
    public Guid customDashboardXrefId { get; set; }

    /// <summary>
    ///     Gets or sets the custom dashboard id.
    /// </summary>
    public Guid CustomDashbordId { get; set; }

    /// <summary>
    ///     Gets or sets the custom dashboard element id.
    /// </summary>
    public Guid CustomDashbordElementId { get; set; }

    /// <summary>
    ///     Gets or sets the custom Layout position.
    /// </summary>
    public int LayoutPosition { get; set; }

    /// <summary>
    ///     Gets or sets the custom Organization Id.
    /// </summary>
    public string OrgId { get; set; } = null!;
}
