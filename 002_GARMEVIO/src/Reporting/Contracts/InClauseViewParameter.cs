namespace GARMEVIO.Reporting.Contracts
{
    using System.Collections.Generic;

    /// <summary>
    ///     Managed class that represents the and/or type of InClauseViewParameter.
    /// </summary>
    public class InClauseViewParameter
    {
        /// <summary>
        ///     Gets or sets the JunctionType value.
        /// </summary>
        public CriteriaJunctionType JunctionType { get; set; }

        /// <summary>
        ///     Gets or sets the TableName value.
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        ///     Gets or sets the FieldName value.
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        ///     Gets or sets the FullFieldName value.
        /// </summary>
        public string FullFieldName { get; set; }

        /// <summary>
        ///     Gets or sets the parameter Values.
        /// </summary>
        public List<string> Values { get; set; }
    }
}
