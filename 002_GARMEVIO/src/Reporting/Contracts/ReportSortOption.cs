namespace GARMEVIO.Reporting.Contracts
{
    /// <summary>
    ///     Dto for report sort options.
    /// </summary>
    public class ReportSortOption
    {
        /// <summary>
        ///     Gets or sets the display value.
        /// </summary>
        public string DisplayValue { get; set; }

        /// <summary>
        ///     Gets or sets the ColumnName value.
        /// </summary>
        public string ColumnName { get; set; }
    }
}
