/*
 * Manufacturer record with contact details and a UPC prefix; the nullable Id lets a record carry
 * no identifier, and Deleted flags removal.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class ManufacturerDto
    {

        public Guid? Id { get; set; }
        public string Number { get; set; }
        public string Name { get; set; }
        public string UpcPrefix { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Url { get; set; }
        public bool Deleted { get; set; }
    }
}
