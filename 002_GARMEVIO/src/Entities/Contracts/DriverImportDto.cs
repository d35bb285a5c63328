/*
 * Describes one driver row from an import, with its fields as text, an import status, an inactive
 * flag and the messages validation attached to it.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Entities.Contracts
{
    public class DriverImportDto
    {
        /// <summary>
        /// Nullable, so a row can exist without any entity id.
        /// </summary>
        public Guid? EntityId { get; set; }

        public string DriverDepartment { get; set; }

        public string DriverLastName { get; set; }

        public string DriverFirstName { get; set; }

        public string EmployeeNumber { get; set; }

        public string Status { get; set; }

        public string FullName { get; set; }

        public string ImportStatus { get; set; }

        public bool InActive { get; set; }

        public List<string> ValidationMessages { get; set; }
    }
}
