namespace GARMEVIO.Reporting.Contracts
{
    /// <summary>
    ///     Managed class to transfer report layout parameters to the service.
    /// </summary>
    public class ReportLayoutParameters
    {
        /// <summary>
        ///     Gets or sets the array of sort parameters.
        /// </summary>
        public SortParameter[] SortParameters { get; set; }

        /// <summary>
        ///     Gets or sets the array of report option parameters.
        /// </summary>
        public ReportOptionParameter[] ReportOptions { get; set; }

        /// <summary>
        ///     Gets or sets the SelectedReport value.
        /// </summary>
        public ReportSwitchParameter SelectedReport { get; set; }
    }
}
