namespace GARMEVIO.Reporting.Contracts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    ///     Managed class that contains 4 properties.
    /// </summary>
    public struct ReportingCriteria
    {
        /// <summary>
        ///     Gets or sets the ViewTypeStr value.
        /// </summary>
        public string ViewTypeStr { get; set; }

        /// <summary>
        ///     Gets or sets the OrgId value.
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        ///     Gets or sets the RequestedById value.
        /// </summary>
        public Guid RequestedById { get; set; }

        /// <summary>
        ///     Gets or sets the CriteriaPropsList value.
        /// </summary>
        public List<CriteriaProperties> CriteriaPropsList { get; set; }
    }
}
