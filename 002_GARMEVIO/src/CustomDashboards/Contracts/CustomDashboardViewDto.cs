using System;
using System.Collections.Generic;

namespace GARMEVIO.CustomDashboards.Contracts;

/// <summary>
///     The custom dashboard view Dto class is a model which holds the cutom dashboard view data.
/// </summary>
public class CustomDashboardViewDto
{
    /// <summary>
    ///     Gets or sets the custom dashboard id.
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    ///     Gets or sets the custom dashboard org id.
    /// </summary>
    public string OrgId { get; set; } = null!;

    /// <summary>
    ///     Gets or sets the custom folder id.
    /// </summary>
    public Guid? FolderId { get; set; }

    /// <summary>
    ///     Gets or sets the custom folder.
    /// </summary>
    public string? Folder { get; set; }

    /// <summary>
    ///     Gets or sets the custom dashboard name.
    /// </summary>
    public string Name { get; set; } = null!;

    /// <summary>
    ///     Gets or sets the custom dashboard description.
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    ///     Gets or sets a value indicating whether the dashboard is private or not.
    /// </summary>
    public bool IsPrivate { get; set; }

    /// <summary>
    ///     Gets or sets the created by person id.
    /// </summary>
    public Guid CreatedById { get; set; }

    /// <summary>
    ///     Gets or sets the created by person.
    /// </summary>
    public string CreatedBy { get; set; } = null!;

    /// <summary>
    ///     Gets or sets the created on date.
    /// </summary>
    public DateTimeOffset CreatedOn { get; set; }

    /// <summary>
    ///     Gets or sets the modified by person id.
    /// </summary>
    public Guid ModifiedById { get; set; }

    /// <summary>
    ///     Gets or sets the modified by person.
    /// </summary>
    public string ModifiedBy { get; set; } = null!;

    /// <summary>
    ///     Gets or sets the modified on date.
    /// </summary>
    public DateTimeOffset ModifiedOn { get; set; }

    /// <summary>
    ///     Gets or sets the dashboard type.
    /// </summary>
    public string? DashboardType { get; set; }

    /// <summary>
    ///     Gets or sets the list of custom DashboardElements.
    /// </summary>
    public List<CustomDashboardElementsDto> CustomDashboardElementsDto { get; set; } = null!;
}
