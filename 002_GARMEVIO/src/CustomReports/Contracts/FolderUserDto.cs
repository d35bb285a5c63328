/*
 * Links a report folder to a user group entry within an organisation. RecipientsId and RolesId are
 * both non-nullable Guids, so an unset one holds Guid.Empty.
 */
using System;
using Newtonsoft.Json;

namespace GARMEVIO.CustomReports.Contracts;

public class FolderUserDto
{
    public Guid FolderUsersId { get; set; }
    public Guid FolderId { get; set; }
    public string OrgId { get; set; } = null!;
    public int UserGroupType { get; set; }
    public Guid RecipientsId { get; set; }
    public Guid RolesId { get; set; }
}
