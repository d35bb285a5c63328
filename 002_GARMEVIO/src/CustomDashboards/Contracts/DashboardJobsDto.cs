using System;

namespace GARMEVIO.CustomDashboards.Contracts;

/// <summary>
///     The dashboard Jobs Dto class is a model which holds the Dashboard Jobs data.
/// </summary>
public class DashboardJobsDto
{
    /// <summary>
    ///     Gets or sets the custom Dashboard Jobs id.
    /// </summary>
    public Guid DashboardJobsId { get; set; }

    /// <summary>
    ///     Gets or sets the custom dashboard element id.
    /// </summary>
    public Guid CustomDashbordElementId { get; set; }

    /// <summary>
    ///     Gets or sets the async job id.
    /// </summary>
    public Guid AsyncJobId { get; set; }

    /// <summary>
    ///     Gets or sets the last Refresh Time.
    /// </summary>
    public DateTimeOffset LastRefreshTime { get; set; }

    /// <summary>
    ///     Gets or sets the custom Organization Id.
    /// </summary>
    public string OrgId { get; set; } = null!;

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
}
