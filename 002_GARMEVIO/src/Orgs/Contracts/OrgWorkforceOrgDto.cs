/*
 * Links an org id to a Guid workforce org id.
 */
using System;

namespace GARMEVIO.Orgs.Contracts
{
    public class OrgWorkforceOrgDto
    {
        public string OrgId { get; set; }
        public Guid WorkforceOrgId { get; set; }
    }
}
