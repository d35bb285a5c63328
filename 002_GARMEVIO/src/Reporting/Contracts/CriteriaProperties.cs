namespace GARMEVIO.Reporting.Contracts
{
    /// <summary>
    ///     Dto for sql/label CriteriaProperties.
    /// </summary>
    public class CriteriaProperties
    {
        /// <summary>
        ///     Gets or sets the PrefixJunction value. ('AND', 'OR', or 'No Prefix')
        /// </summary>
        public CriteriaJunctionType PrefixJunction { get; set; }

        /// <summary>
        ///     Gets or sets the LeftOperand value.
        /// </summary>
        public string LeftOperand { get; set; }

        /// <summary>
        ///     Gets or sets the CriteriaOperatorType value.
        /// </summary>
        public CriteriaOperatorType OperatorType { get; set; }

        /// <summary>
        ///     Gets or sets the RightOperand value.
        /// </summary>
        public string RightOperand { get; set; }

        /// <summary>
        ///     Gets or sets the SuffixJunction value. ('AND', 'OR', or 'No Suffix')
        /// </summary>
        public CriteriaJunctionType SuffixJunction { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether the sql where clause criteria should be enclosed
        ///     within parentheses.
        /// </summary>
        public bool EnclosingParenthesis { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether or not to enclose the value in single quotes.
        /// </summary>
        public bool RightOperandInSingleQuotes { get; set; }
    }
}
