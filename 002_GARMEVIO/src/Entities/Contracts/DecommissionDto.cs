/*
 * Identifies a record by id and carries an optional decommission date and a description.
 */
using System;

namespace GARMEVIO.Entities.Contracts
{
    public class DecommissionDto
    {
        public Guid Id { get; set; }

        public DateTime? DecommissionDate { get; set; }

        public string Description { get; set; }
    }
}
