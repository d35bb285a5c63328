/*
 * Base class implementing IDto that gives subclasses shared identity, audit and status fields.
 */
using System;
using GARMEVIO.Mobile.Shared.Interfaces;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class DtoBase : IDto
    {
        /// <summary>
        /// These members are virtual so a subclass such as EntityDto can override them to attach
        /// column aliases.
        /// </summary>
        public virtual Guid Id { get; set; }
        public virtual string OrgId { get; set; }
        public virtual string Number { get; set; }
        public virtual Guid CreatedById { get; set; }
        public virtual string CreatedBy { get; set; }
        public virtual DateTime CreatedOn { get; set; }
        public virtual Guid ModifiedById { get; set; }
        public virtual string ModifiedBy { get; set; }
        public virtual DateTime ModifiedOn { get; set; }
        /// <summary>
        /// Deleted and Inactive are not virtual, so subclasses cannot override them.
        /// </summary>
        public bool Deleted { get; set; }
        public bool Inactive { get; set; }
    }
}
