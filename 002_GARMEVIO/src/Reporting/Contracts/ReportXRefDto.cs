namespace GARMEVIO.Reporting.Contracts
{
    /// <summary>
    ///     Dto for ReportXRef table
    /// </summary>
    public class ReportXRefDto
    {
        /// <summary>
        ///     Gets or sets the Context value.
        /// </summary>
        public string Context { get; set; }

        /// <summary>
        ///     Gets or sets the SqlViewName value.
        /// </summary>
        public string SqlViewName { get; set; }

        /// <summary>
        ///     Gets or sets the PKColumnName value.
        /// </summary>
        public string PKColumnName { get; set; }

        /// <summary>
        ///     Gets or sets the BaseReport value.
        /// </summary>
        public ReportDefinitionDto BaseReport { get; set; }
    }
}
