/*
 * Groups one template header with its list of template lines.
 */
using System.Collections.Generic;

namespace GARMEVIO.Pick.Contracts
{
    public class TemplateDto
    {
        public TemplateHeaderDto TemplateHeader { get; set; }
        public List<TemplateLineDto> TemplateLines { get; set; }
    }
}
