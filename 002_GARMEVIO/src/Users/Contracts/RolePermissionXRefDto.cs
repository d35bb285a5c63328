/*
 * Links a role to a permission and carries the permission's menu placement, app name and key. It
 * also has five separate view, add, edit, delete and execute flags.
 */
using System;

namespace GARMEVIO.Users.Contracts
{
    public class RolePermissionXRefDto
    {
        public Guid RecordId { get; set; }
        public Guid RoleId { get; set; }
        public Guid PermissionId { get; set; }
        public string Permission { get; set; }
        /// <summary>
        /// ParentId, TopId and ModuleId are int, unlike the Guid ids above.
        /// </summary>
        public int ParentId { get; set; }
        public int TopId { get; set; }
        public string MenuName { get; set; }
        public int ModuleId { get; set; }
        public string PermissionKey { get; set; }

        public bool CanView { get; set; }
        public bool CanAdd { get; set; }
        public bool CanEdit { get; set; }
        public bool CanDelete { get; set; }
        public bool CanExecute { get; set; }
        public string AppName { get; set; }
    }
}
