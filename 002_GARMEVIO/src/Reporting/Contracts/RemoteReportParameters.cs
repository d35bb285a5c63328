namespace GARMEVIO.Reporting.Contracts
{
    using System;

    /// <summary>
    ///     Managed class to transfer client report parameters to the service.
    /// </summary>
    public class RemoteReportParameters
    {
        /// <summary>
        ///     Gets or sets the parameter ReportId value.
        /// </summary>
        public Guid ReportId { get; set; }

        /// <summary>
        ///     Gets or sets the parameter ReportFormat value.
        /// </summary>
        public ReportOutputFormat ReportFormat { get; set; }

        /// <summary>
        ///     Gets or sets the parameter ReportCriteriaParameters value.
        /// </summary>
        public CriteriaParameters ReportCriteria { get; set; }

        /// <summary>
        ///     Gets or sets the parameter ReportLayoutParameters value.
        /// </summary>
        public ReportLayoutParameters ReportLayout { get; set; }
    }
}
