/*
 * Describes a sub-type with a single-character code and parent type, a description, an optional
 * master id, an org and a delete flag.
 */
using System;

namespace GARMEVIO.Fleet.Contracts
{
    public class MasterSubTypeDto
    {
        public Guid? MasterSubTypeId { get; set; }

        public char Code { get; set; }

        public string Description { get; set; }

        public char ParentType { get; set; }

        public Guid? MasterId { get; set; }

        public string OrgId { get; set; }

        public bool IsDelete { get; set; }
    }
}
