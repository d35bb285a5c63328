/*
 * Holds an employee's details as plain settable properties, with Name derived from the first and
 * last names.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// An employee's details; a missing cost center or cost code is Guid.Empty.
    /// </summary>
    public class EmployeeModel
    {
        public Guid Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Interpolating null gives an empty part and Trim removes the leftover space, so FirstName
        /// "Jo" with a null LastName gives "Jo", and two nulls give an empty string.
        /// </summary>
        public string Name => $"{FirstName} {LastName}".Trim();
        public string Description { get; set; }
        public Guid CostCenterId { get; set; }
        public Guid CostCodeId { get; set; }
        public string StockLocation { get; set; }
        public string Department { get; set; }
        public string Number { get; set; }
        public string BarCode { get; set; }
        public string Supervisor { get; set; }
        public string Phone { get; set; }
        public string Phone2 { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
    }
}
