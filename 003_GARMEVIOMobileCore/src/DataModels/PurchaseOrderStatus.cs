namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// Purchase order status ids as the server sends them (1 open, 2 closed, as the purchase
    /// order filter sends them), and their display text.
    /// </summary>
    public static class PurchaseOrderStatus
    {
        public const byte Open = 1;
        public const byte Closed = 2;

        /// <summary>
        /// Text for a status id; any other id reads as an empty string.
        /// </summary>
        public static string FromByte(byte statusId)
        {
            switch (statusId)
            {
                case Open:
                    return "Open";
                case Closed:
                    return "Closed";
                default:
                    return string.Empty;
            }
        }
    }
}
