namespace GARMEVIO.Reporting.Contracts
{
    /// <summary>
    ///     Dto for report parameters.
    /// </summary>
    public class SingleValueParameter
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
        ///     Gets or sets the parameter Operator value.
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        ///     Gets or sets the parameter DatabaseValues value.
        /// </summary>
        public object Value { get; set; }
    }
}
