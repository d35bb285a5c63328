namespace GARMEVIO.Reporting.Contracts
{
    using System;

    using GARMEVIO.Lists.Contracts;

    /// <summary>
    ///     Dto for report parameters.
    /// </summary>
    public class ReportParameter
    {
        /// <summary>
        ///     Gets or sets the sProc for datasource parameters
        /// </summary>
        public string DataProviderClass { get; set; }

        /// <summary>
        ///     Gets or sets the parameter DisplayControl value.
        /// </summary>
        public ReportDisplayControl DisplayControl { get; set; }

        /// <summary>
        ///     Gets or sets the parameter DisplayOrder value.
        /// </summary>
        public int DisplayOrder { get; set; }

        /// <summary>
        ///     Gets or sets the parameter DisplayPrompt value.
        /// </summary>
        public string DisplayPrompt { get; set; }

        /// <summary>
        ///     Gets or sets the IsDefaultParameter value.
        /// </summary>
        public bool? IsDefaultParameter { get; set; }

        /// <summary>
        ///     Gets or sets the parameter ParameterId
        /// </summary>
        public Guid ParameterId { get; set; }

        /// <summary>
        ///     Gets or sets the parameter SqlColumnName value.
        /// </summary>
        public string SqlColumnName { get; set; }

        /// <summary>
        ///     Gets or sets the SqlOperator value.
        /// </summary>
        public CriteriaOperatorType SqlOperator { get; set; }

        /// <summary>
        ///     Gets or sets the parameter Type value.
        /// </summary>
        public ReportParameterType Type { get; set; }

        /// <summary>
        ///     Gets or sets the parameter Value.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether HasValue.
        /// </summary>
        public bool HasValue { get; set; }

        /// <summary>
        ///     Gets or sets the parameter ListType value.
        /// </summary>
        public ListTypes? ListType { get; set; }

        /// <summary>
        ///     Gets or sets the parameter ListDefaultAllItems value.
        /// </summary>
        public bool? ListDefaultAllItems { get; set; }

        /// <summary>
        ///     Gets or sets the parameter GroupByCategory value.
        /// </summary>
        public bool? GroupByCategory { get; set; }
    }
}
