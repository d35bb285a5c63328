/*
 * Exposes the invoice operations of IInvoiceService as remote calls. Each method gets a fresh
 * contents collection from GetContents, appends its arguments in parameter order under keys
 * spelled like the parameter names, and passes that collection to SendRequest or SendRequestAsync
 * with an operation name and the flag true. Every operation comes as a blocking and an awaitable
 * method that send the same operation name and keys, so a change to one must be made to both.
 * Arguments are neither checked nor converted here: nulls and plain strings go to the base class
 * as given.
 */
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using GARMEVIO.Invoicing.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Holds no fields of its own. Building and sending requests is left to ApiClientBase, and each
    /// method here only picks the keys and the operation name.
    /// </summary>
    public class InvoiceServiceRemote : ApiClientBase, IInvoiceService
    {
        /// <summary>
        /// The URL and token go to the base constructor unchanged. ServiceName is then set to a
        /// fixed literal, and no method below passes a service name, so this literal is the one
        /// place in the class that names the service.
        /// </summary>
        public InvoiceServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            this.ServiceName = "InvoiceService";
        }
        
        /// <summary>
        /// A null locationId is appended as it is, because nothing here checks it. The Boolean is
        /// appended as a value, not as text.
        /// </summary>
        public BasicInvoiceDataEnvelope GetInvoiceOptions(Principal p, System.String locationId, System.Boolean getLocationAddress)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "locationId", locationId);
            AppendContent(contents, "getLocationAddress", getLocationAddress);
            var requestName = @"GetInvoiceOptions";
            // The type argument tells SendRequest what to return. Every operation in this class
            // returns this envelope type, except SaveInvoiceOptions.
            return SendRequest<BasicInvoiceDataEnvelope>(requestName, contents, true);
        }

        /// <summary>
        /// Sends the same request as GetInvoiceOptions but awaits it instead of blocking. The keys
        /// and the operation name must stay the same as in the blocking form.
        /// </summary>
        public async Task<BasicInvoiceDataEnvelope> GetInvoiceOptionsAsync(Principal p, System.String locationId, System.Boolean getLocationAddress)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "locationId", locationId);
            AppendContent(contents, "getLocationAddress", getLocationAddress);
            var requestName = @"GetInvoiceOptions";
            return await SendRequestAsync<BasicInvoiceDataEnvelope>(requestName, contents, true);
        }
        
        /// <summary>
        /// invoiceOptionsEnvelope is a plain string and is appended unchanged. SaveInvoiceOptions,
        /// by contrast, takes a typed InvoiceOptionsDto.
        /// </summary>
        public BasicInvoiceDataEnvelope CreateInvoiceOptions(Principal p, System.String invoiceOptionsEnvelope)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "invoiceOptionsEnvelope", invoiceOptionsEnvelope);
            var requestName = @"CreateInvoiceOptions";
            return SendRequest<BasicInvoiceDataEnvelope>(requestName, contents, true);
        }

        /// <summary>
        /// Awaitable form of CreateInvoiceOptions with the same keys and operation name.
        /// </summary>
        public async Task<BasicInvoiceDataEnvelope> CreateInvoiceOptionsAsync(Principal p, System.String invoiceOptionsEnvelope)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "invoiceOptionsEnvelope", invoiceOptionsEnvelope);
            var requestName = @"CreateInvoiceOptions";
            return await SendRequestAsync<BasicInvoiceDataEnvelope>(requestName, contents, true);
        }
        
        /// <summary>
        /// Builds exactly the same contents as CreateInvoiceOptions and differs only in the
        /// operation name. Only the receiving side can tell a create from an update.
        /// </summary>
        public BasicInvoiceDataEnvelope UpdateInvoiceOptions(Principal p, System.String invoiceOptionsEnvelope)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "invoiceOptionsEnvelope", invoiceOptionsEnvelope);
            var requestName = @"UpdateInvoiceOptions";
            return SendRequest<BasicInvoiceDataEnvelope>(requestName, contents, true);
        }

        public async Task<BasicInvoiceDataEnvelope> UpdateInvoiceOptionsAsync(Principal p, System.String invoiceOptionsEnvelope)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "invoiceOptionsEnvelope", invoiceOptionsEnvelope);
            var requestName = @"UpdateInvoiceOptions";
            return await SendRequestAsync<BasicInvoiceDataEnvelope>(requestName, contents, true);
        }
        
        /// <summary>
        /// Uses the non-generic SendRequest, so no result comes back to the caller.
        /// </summary>
        public void SaveInvoiceOptions(Principal p, InvoiceOptionsDto options)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "options", options);
            var requestName = @"SaveInvoiceOptions";
            SendRequest(requestName, contents, true);
        }

        /// <summary>
        /// Returns a Task with no value. Awaiting it is how a caller waits until the send has
        /// finished.
        /// </summary>
        public async Task SaveInvoiceOptionsAsync(Principal p, InvoiceOptionsDto options)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "options", options);
            var requestName = @"SaveInvoiceOptions";
            await SendRequestAsync(requestName, contents, true);
        }
        
        /// <summary>
        /// Sends the criteria string as given. GetReportDataWithRates sends the same key under a
        /// different operation name.
        /// </summary>
        public BasicInvoiceDataEnvelope GetReportData(Principal p, System.String criteria)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "criteria", criteria);
            var requestName = @"GetReportData";
            return SendRequest<BasicInvoiceDataEnvelope>(requestName, contents, true);
        }

        public async Task<BasicInvoiceDataEnvelope> GetReportDataAsync(Principal p, System.String criteria)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "criteria", criteria);
            var requestName = @"GetReportData";
            return await SendRequestAsync<BasicInvoiceDataEnvelope>(requestName, contents, true);
        }
        
        /// <summary>
        /// Its contents are identical to GetReportData's; only the operation name differs.
        /// </summary>
        public BasicInvoiceDataEnvelope GetReportDataWithRates(Principal p, System.String criteria)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "criteria", criteria);
            var requestName = @"GetReportDataWithRates";
            return SendRequest<BasicInvoiceDataEnvelope>(requestName, contents, true);
        }

        public async Task<BasicInvoiceDataEnvelope> GetReportDataWithRatesAsync(Principal p, System.String criteria)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "criteria", criteria);
            var requestName = @"GetReportDataWithRates";
            return await SendRequestAsync<BasicInvoiceDataEnvelope>(requestName, contents, true);
        }
        
        /// <summary>
        /// The key is costCenterCustomerCriteriaEnvelope, not criteria. Because keys are literal
        /// strings, renaming the parameter leaves the key unchanged, and the key must change
        /// separately.
        /// </summary>
        public BasicInvoiceDataEnvelope GetCostCentersForInvoiceGeneration(Principal p, System.String costCenterCustomerCriteriaEnvelope)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "costCenterCustomerCriteriaEnvelope", costCenterCustomerCriteriaEnvelope);
            var requestName = @"GetCostCentersForInvoiceGeneration";
            return SendRequest<BasicInvoiceDataEnvelope>(requestName, contents, true);
        }

        public async Task<BasicInvoiceDataEnvelope> GetCostCentersForInvoiceGenerationAsync(Principal p, System.String costCenterCustomerCriteriaEnvelope)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "costCenterCustomerCriteriaEnvelope", costCenterCustomerCriteriaEnvelope);
            var requestName = @"GetCostCentersForInvoiceGeneration";
            return await SendRequestAsync<BasicInvoiceDataEnvelope>(requestName, contents, true);
        }
        
        /// <summary>
        /// Same key as GetReportData and Generate; the operation name alone picks the behaviour.
        /// </summary>
        public BasicInvoiceDataEnvelope RetrieveInvoiceBrowserList(Principal p, System.String criteria)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "criteria", criteria);
            var requestName = @"RetrieveInvoiceBrowserList";
            return SendRequest<BasicInvoiceDataEnvelope>(requestName, contents, true);
        }

        public async Task<BasicInvoiceDataEnvelope> RetrieveInvoiceBrowserListAsync(Principal p, System.String criteria)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "criteria", criteria);
            var requestName = @"RetrieveInvoiceBrowserList";
            return await SendRequestAsync<BasicInvoiceDataEnvelope>(requestName, contents, true);
        }
        
        /// <summary>
        /// Uses the same contents as the report and browser requests, under the operation name
        /// Generate.
        /// </summary>
        public BasicInvoiceDataEnvelope Generate(Principal p, System.String criteria)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "criteria", criteria);
            var requestName = @"Generate";
            return SendRequest<BasicInvoiceDataEnvelope>(requestName, contents, true);
        }

        /// <summary>
        /// Awaitable form of Generate; its keys and operation name must match the blocking form.
        /// </summary>
        public async Task<BasicInvoiceDataEnvelope> GenerateAsync(Principal p, System.String criteria)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "criteria", criteria);
            var requestName = @"Generate";
            return await SendRequestAsync<BasicInvoiceDataEnvelope>(requestName, contents, true);
        }
        
    }
}
