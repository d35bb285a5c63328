/*
 * Plain category record with settable properties; the nullable Id lets a record carry no
 * identifier at all.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class CategoryDto
    {
        public Guid? Id { get; set; }
        public string Number { get; set; }
        public string Description { get; set; }
        public string TypeId { get; set; }
        public bool Inactive { get; set; }
    }
}
