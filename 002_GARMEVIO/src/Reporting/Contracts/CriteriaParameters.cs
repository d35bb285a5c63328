namespace GARMEVIO.Reporting.Contracts
{
    using System.Collections.Generic;

    /// <summary>
    ///     Managed class to transfer client parameters to the service.
    /// </summary>
    public class CriteriaParameters
    {
        /// <summary>
        ///     Gets or sets the array of sql single-value where clause parameters.
        /// </summary>
        public SingleValueParameter[] SingleValueParameters { get; set; }

        /// <summary>
        ///     Gets or sets the array of sql multi-value where clause parameters.
        /// </summary>
        public MultiValueParameter[] MultiValueParameters { get; set; }

        /// <summary>
        ///     Gets or sets the key/value pair of sql single-value where clause parameters.
        /// </summary>
        public KeyValuePair<string, object> KeyValuePairParameters { get; set; }
    }
}
