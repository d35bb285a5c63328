namespace GARMEVIO.Reporting.Contracts
{
    /// <summary>
    ///     Managed class that represents results of the ReportingViewParameter table
    /// </summary>
    public class ViewParameter
    {
        /// <summary>
        ///     Gets or sets the CriteriaTable to be considered into sql where clause.
        /// </summary>
        public string CriteriaTable { get; set; }

        /// <summary>
        ///     Gets or sets the CriteriaField to consider in the where clause.
        /// </summary>
        public string CriteriaField { get; set; }

        /// <summary>
        ///     Gets or sets the Operator type.
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        ///     Gets or sets the Value to be considered in criteria.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to enclose values in single quote.
        /// </summary>
        public bool ValueInQuotes { get; set; }
    }
}
