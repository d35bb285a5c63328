/*
 * Description record with an optional Id and a description type string.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class DescriptionDto
    {
        public Guid? Id { get; set; }
        public string Description { get; set; }
        public string DescriptionType { get; set; }
    }
}
