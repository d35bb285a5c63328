namespace GARMEVIO.Reporting.Contracts
{
    /// <summary>
    ///     Nested Dto for ReportDefinitionDto alternate containers.
    /// </summary>
    public class ReportAlternateDto
    {
        /// <summary>
        ///     Gets or sets the Container value.
        /// </summary>
        public string Container { get; set; }

        /// <summary>
        ///     Gets or sets the Name value.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the Title value.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether IsDefaultAlternate.
        /// </summary>
        public bool IsDefaultAlternate { get; set; }
    }
}
