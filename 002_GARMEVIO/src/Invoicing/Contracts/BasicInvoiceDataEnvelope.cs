namespace GARMEVIO.Invoicing.Contracts
{
    /// <summary>
    /// A light wrapper around the JSON string we post/put for an invoice create/update.
    /// </summary>
    public class BasicInvoiceDataEnvelope
    {
        /// <summary>
        /// If this request errored. Maybe hides informationation from user.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// JSON of the invoice, sent as text rather than as a typed object.
        /// </summary>
        public string JsonObject { get; set; }

        /// <summary>
        /// If the response returned from the post/put was an error.
        /// </summary>
        public bool IsError { get; set; }

        /// <summary>
        /// The exception string of the server side error.
        /// </summary>
        public string ExceptionData { get; set; }
    }
}
