using System;

namespace GARMEVIO.CustomDashboards.Contracts;

/// <summary>
///     The dashboard page xref Dto class is a model which holds the dashboard page xref data.
/// </summary>
public class CustomDashboardPageXrefDto
{
    /// <summary>
    ///     Gets or sets the custom dashboard page cross reference id.
    /// </summary>
    public Guid CustomDashboardPageXrefId { get; set; }

    /// <summary>
    ///     Gets or sets the custom dashboard id.
    /// </summary>
    public Guid CustomDashboardId { get; set; }

    /// <summary>
    ///     Gets or sets the custom dashboard Page id.
    /// </summary>
    public Guid CustomPageId { get; set; }

    /// <summary>
    ///     Gets or sets the custom dashboard User id.
    /// </summary>
    public Guid UserID { get; set; }

    /// <summary>
    ///     Gets or sets the custom Created By Id.
    /// </summary>
    public Guid CreatedById { get; set; }

    /// <summary>
    ///     Gets or sets the custom created On Date.
    /// </summary>
    public DateTimeOffset CreatedOn { get; set; }

    /// <summary>
    ///     Gets or sets the custom Modified By Id.
    /// </summary>
    public Guid ModifiedById { get; set; }

    /// <summary>
    ///     Gets or sets the custom Modified On Date.
    /// </summary>
    public DateTimeOffset ModifiedOn { get; set; }

    /// <summary>
    ///     Gets or sets the custom Organization Id.
    /// </summary>
    public string OrgId { get; set; } = null!;

    /// <summary>
    /// Gets or sets the custom dashboard page Name.
    /// </summary>
    public string PageName { get; set; } = null!;
}
