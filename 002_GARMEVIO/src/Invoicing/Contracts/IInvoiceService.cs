/*
 * Declares invoice options, report data, cost center selection, invoice browsing and generation.
 * Most inputs are plain strings named as criteria or envelopes. Every result except
 * SaveInvoiceOptions comes back as a BasicInvoiceDataEnvelope, so the payload shape lives inside
 * those strings and envelopes rather than in typed parameters. Each operation has blocking and
 * Async forms.
 */
namespace GARMEVIO.Invoicing.Contracts
{
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IInvoiceService
    {
        /// <summary>
        /// locationId is a string rather than a Guid, and getLocationAddress is a switch handed to
        /// the implementation.
        /// </summary>
        BasicInvoiceDataEnvelope GetInvoiceOptions(GARMEVIO.Users.Client.Principal p, string locationId, bool getLocationAddress);

        Task<BasicInvoiceDataEnvelope> GetInvoiceOptionsAsync(GARMEVIO.Users.Client.Principal p, string locationId, bool getLocationAddress);

        /// <summary>
        /// Create and Update take the options as a single string, whereas SaveInvoiceOptions takes
        /// a typed InvoiceOptionsDto.
        /// </summary>
        BasicInvoiceDataEnvelope CreateInvoiceOptions(GARMEVIO.Users.Client.Principal p, string invoiceOptionsEnvelope);

        Task<BasicInvoiceDataEnvelope> CreateInvoiceOptionsAsync(GARMEVIO.Users.Client.Principal p, string invoiceOptionsEnvelope);

        BasicInvoiceDataEnvelope UpdateInvoiceOptions(GARMEVIO.Users.Client.Principal p, string invoiceOptionsEnvelope);

        Task<BasicInvoiceDataEnvelope> UpdateInvoiceOptionsAsync(GARMEVIO.Users.Client.Principal p, string invoiceOptionsEnvelope);

        /// <summary>
        /// The only member here with a typed DTO argument and no return value.
        /// </summary>
        void SaveInvoiceOptions(GARMEVIO.Users.Client.Principal p, InvoiceOptionsDto options);

        Task SaveInvoiceOptionsAsync(GARMEVIO.Users.Client.Principal p, InvoiceOptionsDto options);

        BasicInvoiceDataEnvelope GetReportData(GARMEVIO.Users.Client.Principal p, string criteria);

        Task<BasicInvoiceDataEnvelope> GetReportDataAsync(GARMEVIO.Users.Client.Principal p, string criteria);

        /// <summary>
        /// Takes the same criteria string as GetReportData and returns the same envelope type.
        /// </summary>
        BasicInvoiceDataEnvelope GetReportDataWithRates(GARMEVIO.Users.Client.Principal p, string criteria);

        Task<BasicInvoiceDataEnvelope> GetReportDataWithRatesAsync(GARMEVIO.Users.Client.Principal p, string criteria);

        BasicInvoiceDataEnvelope GetCostCentersForInvoiceGeneration(GARMEVIO.Users.Client.Principal p, string costCenterCustomerCriteriaEnvelope);

        Task<BasicInvoiceDataEnvelope> GetCostCentersForInvoiceGenerationAsync(GARMEVIO.Users.Client.Principal p, string costCenterCustomerCriteriaEnvelope);

        BasicInvoiceDataEnvelope RetrieveInvoiceBrowserList(GARMEVIO.Users.Client.Principal p, string criteria);

        Task<BasicInvoiceDataEnvelope> RetrieveInvoiceBrowserListAsync(GARMEVIO.Users.Client.Principal p, string criteria);

        BasicInvoiceDataEnvelope Generate(GARMEVIO.Users.Client.Principal p, string criteria);

        Task<BasicInvoiceDataEnvelope> GenerateAsync(GARMEVIO.Users.Client.Principal p, string criteria);
    }
}
