namespace GARMEVIO.Reporting.Contracts
{
    /// <summary>
    ///     Dto for Report parameters.
    /// </summary>
    public class MultiValueParameter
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
        ///     Gets or sets the parameter DatabaseValues value.
        /// </summary>
        public object[] Values { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether IsShowInvoiceComments
        /// </summary>
        public bool IsShowInvoiceComments { get; set; }
    }
}
