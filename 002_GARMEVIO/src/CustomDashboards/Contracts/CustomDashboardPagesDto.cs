using System;

namespace GARMEVIO.CustomDashboards.Contracts;

/// <summary>
///     The dashboard Pages Dto class is a model which holds the custom dashboard page data.
/// </summary>
public class CustomDashboardPagesDto
{
    /// <summary>
    ///     Gets or sets the Page id.
    /// </summary>
    public Guid CustomPageId { get; set; }

    /// <summary>
    ///     Gets or sets the Page name.
    /// </summary>
    public string CustomPageName { get; set; } = null!;

    /// <summary>
    ///     Gets or sets a value indicating whether if page is deleted or not.
    /// </summary>
    public bool Deleted { get; set; }
}
