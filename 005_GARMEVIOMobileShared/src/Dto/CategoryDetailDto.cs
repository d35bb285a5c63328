/*
 * Holds one category's details as plain settable properties; unlike CategoryDto its Id is
 * non-nullable, and it adds a location type and a category type name.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class CategoryDetailDto
    {
        public Guid Id { get; set; }
        public string Number { get; set; }
        public string Description { get; set; }
        public string TypeId { get; set; }
        public string LocationType { get; set; }
        public bool Inactive { get; set; }
        public string CategoryTypeName { get; set; }
    }
}
