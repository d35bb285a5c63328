using System;

namespace GARMEVIO.CustomDashboards.Contracts;

/// <summary>
///     The Custom folder View Dto class is a model which holds the folder View data.
/// </summary>
public class CustomDashboardFolderViewDto
{
    /// <summary>
    ///     Gets or sets the folder id with custom folder name.
    /// </summary>
    public Guid folderId { get; set; }

    /// <summary>
    ///     Gets or sets the folder name with custom folder id.
    /// </summary>
    public string folderName { get; set; } = null!;

    /// <summary>
    ///     Gets or sets the orgId with custom folder.
    /// </summary>
    public string orgId { get; set; } = null!;

    /// <summary>
    ///     Gets or sets the created by id with custom folder.
    /// </summary>
    public Guid createdById { get; set; }

    /// <summary>
    ///     Gets or sets the created by with custom folder.
    /// </summary>
    public string createdBy { get; set; } = null!;

    /// <summary>
    ///     Gets or sets the created on date with custom folder.
    /// </summary>
    public DateTimeOffset createdOn { get; set; }

    /// <summary>
    ///     Gets or sets the modified by id with custom folder.
    /// </summary>
    public Guid modifiedById { get; set; }

    /// <summary>
    ///     Gets or sets the modified by with custom folder.
    /// </summary>
    public string modifiedBy { get; set; } = null!;

    /// <summary>
    ///     Gets or sets the modified on date with custom folder.
    /// </summary>
    public DateTimeOffset modifiedOn { get; set; }

    /// <summary>
    ///     The validation for domain to UserGroup.
    /// </summary>
    public int userGroupType { get; set; }

    /// <summary>
    ///     Gets or sets the UserGroup name.
    /// </summary>
    public string? userGroupValue { get; set; }

    /// <summary>
    ///     The status which indicates the current logged User and Created User are same.
    /// </summary>
    public bool isCreatedByMe { get; set; }
}
