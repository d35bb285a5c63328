namespace GARMEVIO.Reporting.Contracts
{
    /// <summary>
    ///     Dto for report switch parameters.
    /// </summary>
    public class ReportSwitchParameter
    {
        /// <summary>
        ///     Gets or sets the ReportName value.
        /// </summary>
        public string ReportName { get; set; }
    }
}
