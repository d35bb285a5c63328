namespace GARMEVIO.Reporting.Contracts
{
    /// <summary>
    ///     Dto for Report option parameters.
    /// </summary>
    public class ReportOptionParameter
    {
        /// <summary>
        ///     Gets or sets the parameter Name value.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the parameter Description value.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether the option is set.
        /// </summary>
        public bool Value { get; set; }
    }
}
