/*
 * Client for fuel transaction calls behind IFuelTransactionService. It covers CSV validation,
 * import, listing, the template, lookup by item and detail by transaction id. Each method fills
 * contents through GetContents and AppendContent and picks a literal path equal to its name
 * without Async. It then sends with true through SendRequest or the awaited SendRequestAsync. Sync
 * and async twins send identical contents, so a change to a key or path must be made in both. The
 * principal key varies: it is "principal" for most calls and "p" for GetFuelTransactions and
 * GetFuelTransactionViewDetail.
 */
using System;
using GARMEVIO.Users.Client;
using System.Collections.Generic;
using GARMEVIO.Fleet.Contracts;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
    public class FuelTransactionServiceRemote : ApiClientBase, IFuelTransactionService
    {
        /// <summary>
        /// ServiceName is fixed to "FuelTransactionService" here, before any request can be built.
        /// </summary>
        public FuelTransactionServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "FuelTransactionService";
        }
        /// <summary>
        /// The CSV text is sent whole under "data"; this call only returns a validation result, and
        /// the import is a separate call.
        /// </summary>
        public FuelTransactionCsvValidationResult ValidateFuelTransactionCsvData(Principal principal, string data)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal); AppendContent(contents, "data", data);
            const string UriPath = "ValidateFuelTransactionCsvData";

            return SendRequest<FuelTransactionCsvValidationResult>(UriPath, contents, true);
        }

        public async Task<FuelTransactionCsvValidationResult> ValidateFuelTransactionCsvDataAsync(Principal principal, string data)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal); AppendContent(contents, "data", data);
            const string UriPath = "ValidateFuelTransactionCsvData";

            return await SendRequestAsync<FuelTransactionCsvValidationResult>(UriPath, contents, true);
        }

        /// <summary>
        /// Sends the list under "transactionImportDto" through the untyped send, so nothing is
        /// returned.
        /// </summary>
        public void ImportFuelTransaction(Principal principal, List<FuelTransactionImportCsv> transactionImportDto)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal); AppendContent(contents, "transactionImportDto", transactionImportDto);
            const string UriPath = "ImportFuelTransaction";

            SendRequest(UriPath, contents, true);
        }

        /// <summary>
        /// Sends the same contents and path as ImportFuelTransaction; the Task faults if the
        /// awaited send throws.
        /// </summary>
        public async Task ImportFuelTransactionAsync(Principal principal, List<FuelTransactionImportCsv> transactionImportDto)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal); AppendContent(contents, "transactionImportDto", transactionImportDto);
            const string UriPath = "ImportFuelTransaction";

            await SendRequestAsync(UriPath, contents, true);
        }

        /// <summary>
        /// Sends only the principal, under "p", and types the result as a list of
        /// FuelTransactionImportCsv, the same element type the import call takes.
        /// </summary>
        public List<FuelTransactionImportCsv> GetFuelTransactions(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            const string UriPath = "GetFuelTransactions";

            return SendRequest<List<FuelTransactionImportCsv>>(UriPath, contents, true);
        }

        public async Task<List<FuelTransactionImportCsv>> GetFuelTransactionsAsync(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            const string UriPath = "GetFuelTransactions";

            return await SendRequestAsync<List<FuelTransactionImportCsv>>(UriPath, contents, true);
        }

        /// <summary>
        /// Typed as IEnumerable of string, whereas the fuel card template call is typed as List of
        /// string.
        /// </summary>
        public IEnumerable<string> GetFuelTransactionTemplate(Principal principal)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            const string UriPath = "GetFuelTransactionTemplate";

            return SendRequest<IEnumerable<string>>(UriPath, contents, true);
        }

        public async Task<IEnumerable<string>> GetFuelTransactionTemplateAsync(Principal principal)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            const string UriPath = "GetFuelTransactionTemplate";

            return await SendRequestAsync<IEnumerable<string>>(UriPath, contents, true);
        }

        public List<FuelTransactionEquipmentDto> GetFuelTransactionsByItemNumer(Principal principal, Guid ItemId)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal); AppendContent(contents, "ItemId", ItemId);
            const string UriPath = "GetFuelTransactionsByItemNumer";

            return SendRequest<List<FuelTransactionEquipmentDto>>(UriPath, contents, true);
        }

        public async Task<List<FuelTransactionEquipmentDto>> GetFuelTransactionsByItemNumerAsync(Principal principal, Guid ItemId)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal); AppendContent(contents, "ItemId", ItemId);
            const string UriPath = "GetFuelTransactionsByItemNumer";

            return await SendRequestAsync<List<FuelTransactionEquipmentDto>>(UriPath, contents, true);
        }

        /// <summary>
        /// The transaction id is sent as a string rather than a Guid, and the typed result is a
        /// list of detail DTOs.
        /// </summary>
        public List<FuelTransactionViewDetailDto> GetFuelTransactionViewDetail(Principal p, string fuelTransactionId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "fuelTransactionId", fuelTransactionId);
            const string UriPath = "GetFuelTransactionViewDetail";

            return SendRequest<List<FuelTransactionViewDetailDto>>(UriPath, contents, true);
        }

        public async Task<List<FuelTransactionViewDetailDto>> GetFuelTransactionViewDetailAsync(Principal p, string fuelTransactionId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "fuelTransactionId", fuelTransactionId);
            const string UriPath = "GetFuelTransactionViewDetail";

            return await SendRequestAsync<List<FuelTransactionViewDetailDto>>(UriPath, contents, true);
        }
    }
}
