using System;

namespace GARMEVIO.CustomDashboards.Contracts;

/// <summary>
///     The dashboard chart types Dto class is a model which holds the cutom dashboard chart type data.
/// </summary>
public class CustomDashboardChartTypesDto
{
    /// <summary>
    ///     Gets or sets the chart Type id.
    /// </summary>
    public Guid CustomChartTypeId { get; set; }

    /// <summary>
    ///     Gets or sets the chart Type name.
    /// </summary>
    public string CustomChartTypeName { get; set; } = null!;

    /// <summary>
    ///     Gets or sets a value indicating whether if chart is deleted or not.
    /// </summary>
    public bool Deleted { get; set; }
}
