/*
 * Gives a template type id with long and short descriptions.
 */
using System;

namespace GARMEVIO.Pick.Contracts
{
    public class TemplateTypeDto
    {
        public Guid Id { get; set; }
        public string Description { get; set; }
        public string ShortDescription { get; set; }
    }
}
