using System;

namespace GARMEVIO.CustomDashboards.Contracts;

/// <summary>
///     The dashboard elements Dto class is a model which holds the custom dashoboard element data.
/// </summary>
public class CustomDashboardElementsDto
{
    /// <summary>
    ///     Gets or sets the element id of the dashboard elements table.
    /// </summary>
    public Guid CustomDashbordElementId { get; set; }

    /// <summary>
    ///     Gets or sets the organisation id of the dashboard elements table.
    /// </summary>
    public string OrgId { get; set; } = null!;

    /// <summary>
    ///     Gets or sets the name of the dashboard elements table.
    /// </summary>
    public string Name { get; set; } = null!;

    /// <summary>
    ///     Gets or sets custom report id of the dashboard elements table.
    /// </summary>
    public Guid? CustomReportId { get; set; }

    /// <summary>
    ///     Gets or sets chart type id of the dashboard elements table.
    /// </summary>
    public Guid CustomChartTypeId { get; set; }

    /// <summary>
    ///     Gets or sets custom chart body of the dashboard elements table.
    /// </summary>
    public string? CustomChartBody { get; set; }

    /// <summary>
    ///     Gets or sets measure of the dashboard elements table.
    /// </summary>
    public string? Measure { get; set; }

    /// <summary>
    ///     Gets or sets display units of the dashboard elements table.
    /// </summary>
    public string? DisplayUnits { get; set; }

    /// <summary>
    ///     Gets or sets low range break of the dashboard elements table.
    /// </summary>
    public int? LowRangeBreak { get; set; }

    /// <summary>
    ///     Gets or sets high range break of the dashboard elements table.
    /// </summary>
    public int? HighRangeBreak { get; set; }

    /// <summary>
    ///     Gets or sets low range color of the dashboard elements table.
    /// </summary>
    public string? LowRangeColor { get; set; }

    /// <summary>
    ///     Gets or sets middle range color of the dashboard elements table.
    /// </summary>
    public string? MiddleRangeColor { get; set; }

    /// <summary>
    ///     Gets or sets high range color of the dashboard elements table.
    /// </summary>
    public string? HighRangeColor { get; set; }

    /// <summary>
    ///     Gets or sets stacking of the dashboard elements table.
    /// </summary>
    public string? Stacking { get; set; }

    /// <summary>
    ///     Gets or sets x-axis of the dashboard elements table.
    /// </summary>
    public string? XAxis { get; set; }

    /// <summary>
    ///     Gets or sets y-axis of the dashboard elements table.
    /// </summary>
    public string? YAxis { get; set; }

    /// <summary>
    ///     Gets or sets Label of the dashboard elements table.
    /// </summary>
    public string? Label { get; set; }

    /// <summary>
    ///     Gets or sets Filter of the dashboard elements table.
    /// </summary>
    public string? Filter { get; set; }

    /// <summary>
    ///     Gets or sets series of the dashboard elements table.
    /// </summary>
    public string? Series { get; set; }

    /// <summary>
    ///     Gets or sets created by of the dashboard elements table.
    /// </summary>
    public Guid CreatedById { get; set; }

    /// <summary>
    ///     Gets or sets created on of the dashboard elements table.
    /// </summary>
    public DateTimeOffset CreatedOn { get; set; }

    /// <summary>
    ///     Gets or sets modified by of the dashboard elements table.
    /// </summary>
    public Guid ModifiedById { get; set; }

    /// <summary>
    ///     Gets or sets modified on of the dashboard elements table.
    /// </summary>
    public DateTimeOffset ModifiedOn { get; set; }

    /// <summary>
    ///     Gets or sets a value indicating whether if element is deleted or not.
    /// </summary>
    public bool Deleted { get; set; }

    /// <summary>
    /// Gets or sets the Custom DashBoardElementXrefDto.
    /// </summary>
    public CustomDashboardElementXrefDto CustomDashboardElementXrefDto { get; set; } = null!;
}
