using System;

namespace GARMEVIO.CustomDashboards.Contracts;

/// <summary>
///     The Dashboard folder Dto class is a model which holds the folder data.
/// </summary>
public class CustomDashboardFolderDto
{
    /// <summary>
    ///     Gets or sets the folder id.
    /// </summary>
    public Guid FolderId { get; set; }

    /// <summary>
    ///     Gets or sets the folder name.
    /// </summary>
    public string FolderName { get; set; } = null!;

    /// <summary>
    ///     Gets or sets the org id.
    /// </summary>
    public string OrgId { get; set; } = null!;

    /// <summary>
    ///     Gets or sets the created by id.
    /// </summary>
    public Guid CreatedById { get; set; }

    /// <summary>
    ///     Gets or sets the created by.
    /// </summary>
    public string CreatedBy { get; set; } = null!;

    /// <summary>
    ///     Gets or sets the created on date.
    /// </summary>
    public DateTimeOffset CreatedOn { get; set; }

    /// <summary>
    ///     Gets or sets the modified by id.
    /// </summary>
    public Guid ModifiedById { get; set; }

    /// <summary>
    ///     Gets or sets the modified by.
    /// </summary>
    public string ModifiedBy { get; set; } = null!;

    /// <summary>
    ///     Gets or sets the modified on date.
    /// </summary>
    public DateTimeOffset ModifiedOn { get; set; }

    /// <summary>
    ///     Gets or sets the user group data.
    /// </summary>
    public string? UserGroupData { get; set; }
}
