/*
 * Two plain data holders. One records an auditor, an optional audit time, a note and a quantity.
 * The other pairs an expected amount with a counted amount.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels.View
{
    public class CountAuditModel
    {
        public Guid AuditorId { get; set; }

        public string AuditorName { get; set; }

        public DateTime? AuditedOn { get; set; }

        public string AuditNote { get; set; }

        public int QuantityValue { get; set; }

    }

    public class CountQuantityAuditModel
    {

        public int ExpectedAmount { get; set; }

        public int CountedAmount { get; set; }

    }
}
