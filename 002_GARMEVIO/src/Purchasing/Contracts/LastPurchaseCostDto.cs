namespace GARMEVIO.Purchasing.Contracts
{
    using System;

    /// <summary>
    ///     Dto for LastPurchaseCost
    /// </summary>
    public class LastPurchaseCostDto
    {
        /// <summary>
        ///     Gets or sets MasterId
        /// </summary>
        public Guid MasterId { get; set; }

        /// <summary>
        ///     Gets or sets Cost
        /// </summary>
        public decimal? Cost { get; set; }

        /// <summary>
        ///     Gets or sets CreatedOn
        /// </summary>
        public DateTimeOffset? CreatedOn { get; set; }
    }
}
