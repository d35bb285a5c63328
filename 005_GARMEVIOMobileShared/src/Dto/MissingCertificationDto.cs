/*
 * Request naming an employee and a list of model ids, and a per-model result that pairs a model id
 * with a message.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class MissingCertificationDto
    {
        public Guid ModelId { get;  set; }

        public string Message { get; set; }
    }

    public class MissingCertificationRequestDto
    {
        public Guid EmployeeId { get; set; }
        public List<Guid> ModelIds { get; set; }
    }
}
