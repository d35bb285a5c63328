namespace GARMEVIO.Reporting.Contracts
{
    /// <summary>
    ///     Managed class to transfer report sort parameters to the service.
    /// </summary>
    public class SortParameter
    {
        /// <summary>
        ///     Gets or sets the sort Description value.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        ///     Gets or sets the sort SortValue value.
        /// </summary>
        public string SortValue { get; set; }
    }
}
