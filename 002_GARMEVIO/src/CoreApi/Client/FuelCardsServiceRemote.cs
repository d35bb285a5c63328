/*
 * Client for fuel card operations behind IFuelCardsService. It covers saving, listing by status,
 * updating, deleting, reference checks, CSV validation, the template, import and lookup by card
 * number. Every method follows one sequence: GetContents, then AppendContent for each argument
 * under a literal key, then a literal path equal to the method name without Async, then a send
 * with true. Methods that return nothing use the untyped send, and the rest pass their result type
 * as the generic argument. The principal key varies: most calls send it as "p", while the CSV,
 * template and import calls send it as "principal".
 */
using System;
using GARMEVIO.Users.Client;
using GARMEVIO.Fleet.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
    public class FuelCardsServiceRemote : ApiClientBase, IFuelCardsService
    {
        /// <summary>
        /// ServiceName is fixed to "FuelCardsService" here, before any request method can be called
        /// on the instance.
        /// </summary>
        public FuelCardsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "FuelCardsService";
        }
        /// <summary>
        /// The DTO travels under the key "fuelCardsDto", which follows the parameter name rather
        /// than the type name; the method returns whatever bool the send yields.
        /// </summary>
        public bool SaveFuelCard(Principal p, FuelCardDto fuelCardsDto)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "fuelCardsDto", fuelCardsDto);
            const string UriPath = "SaveFuelCard";

            return SendRequest<bool>(UriPath, contents,true);
        }

        /// <summary>
        /// Builds the same contents and path as SaveFuelCard; awaiting means a failed send surfaces
        /// here as an exception.
        /// </summary>
        public async Task<bool> SaveFuelCardAsync(Principal p, FuelCardDto fuelCardsDto)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "fuelCardsDto", fuelCardsDto);
            const string UriPath = "SaveFuelCard";

            return await SendRequestAsync<bool>(UriPath, contents,true);
        }

        /// <summary>
        /// The status is sent as a raw int with no range check here, so any value reaches the
        /// request.
        /// </summary>
        public List<FuelCardDto> GetFuelCards(Principal p, int status)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "status", status);
            const string UriPath = "GetFuelCards";

            return SendRequest<List<FuelCardDto>>(UriPath, contents,true);
        }

        public async Task<List<FuelCardDto>> GetFuelCardsAsync(Principal p, int status)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "status", status);
            const string UriPath = "GetFuelCards";

            return await SendRequestAsync<List<FuelCardDto>>(UriPath, contents,true);
        }

        /// <summary>
        /// Builds contents identical to SaveFuelCard, so only the path "UpdateFuelCard" separates
        /// the two operations; swapping the literals would swap their meaning.
        /// </summary>
        public bool UpdateFuelCard(Principal p, FuelCardDto fuelCardsDto)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "fuelCardsDto", fuelCardsDto);
            const string UriPath = "UpdateFuelCard";

            return SendRequest<bool>(UriPath, contents,true);
        }

        public async Task<bool> UpdateFuelCardAsync(Principal p, FuelCardDto fuelCardsDto)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "fuelCardsDto", fuelCardsDto);
            const string UriPath = "UpdateFuelCard";

            return await SendRequestAsync<bool>(UriPath, contents,true);
        }

        /// <summary>
        /// Uses the untyped SendRequest, so the caller gets nothing back and learns of failure only
        /// through an exception.
        /// </summary>
        public void DeleteFuelCard(Principal p, Guid fuelCardId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "fuelCardId", fuelCardId);
            const string UriPath = "DeleteFuelCard";

            SendRequest(UriPath, contents,true);
        }

        /// <summary>
        /// Awaits the untyped async send; the returned Task completes once the send does.
        /// </summary>
        public async Task DeleteFuelCardAsync(Principal p, Guid fuelCardId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "fuelCardId", fuelCardId);
            const string UriPath = "DeleteFuelCard";

            await SendRequestAsync(UriPath, contents,true);
        }

        /// <summary>
        /// Sends the same contents as DeleteFuelCard but to its own path, and types the result as
        /// bool.
        /// </summary>
        public bool CheckFuelCardRef(Principal p, Guid fuelCardId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "fuelCardId", fuelCardId);
            const string UriPath = "CheckFuelCardRef";

            return SendRequest<bool>(UriPath, contents,true);
        }

        public async Task<bool> CheckFuelCardRefAsync(Principal p, Guid fuelCardId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "fuelCardId", fuelCardId);
            const string UriPath = "CheckFuelCardRef";

            return await SendRequestAsync<bool>(UriPath, contents,true);
        }

        /// <summary>
        /// The CSV text is sent whole as one string under "data", and the principal goes under
        /// "principal" rather than "p".
        /// </summary>
        public FuelCardImportCsvValidationResult ValidateFuelCardCsvData(Principal principal, string data)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal); AppendContent(contents, "data", data);
            const string UriPath = "ValidateFuelCardCsvData";

            return SendRequest<FuelCardImportCsvValidationResult>(UriPath, contents, true);
        }

        public async Task<FuelCardImportCsvValidationResult> ValidateFuelCardCsvDataAsync(Principal principal, string data)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal); AppendContent(contents, "data", data);
            const string UriPath = "ValidateFuelCardCsvData";

            return await SendRequestAsync<FuelCardImportCsvValidationResult>(UriPath, contents, true);
        }

        /// <summary>
        /// Only the principal is sent; the result is typed as a List of strings.
        /// </summary>
        public List<string> GetFuelCardTemplate(Principal principal)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            const string UriPath = "GetFuelCardTemplate";

            return SendRequest<List<string>>(UriPath, contents, true);
        }

        public async Task<List<string>> GetFuelCardTemplateAsync(Principal principal)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            const string UriPath = "GetFuelCardTemplate";

            return await SendRequestAsync<List<string>>(UriPath, contents, true);
        }

        /// <summary>
        /// The whole list goes in one request under "fuelcardImportDto", whose lower-case c follows
        /// the parameter name; nothing is returned.
        /// </summary>
        public void ImportFuelCard(Principal principal, List<FuelCardImportDto> fuelcardImportDto)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal); AppendContent(contents, "fuelcardImportDto", fuelcardImportDto);
            const string UriPath = "ImportFuelCard";

            SendRequest(UriPath, contents, true);
        }

        public async Task ImportFuelCardAsync(Principal principal, List<FuelCardImportDto> fuelcardImportDto)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal); AppendContent(contents, "fuelcardImportDto", fuelcardImportDto);
            const string UriPath = "ImportFuelCard";

            await SendRequestAsync(UriPath, contents, true);
        }

        /// <summary>
        /// The card number is sent as a string under "cardNumber", and the typed result is a whole
        /// FuelCardDto.
        /// </summary>
        public FuelCardDto GetFuelCardIdByCardNumber(Principal p, string cardNumber)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "cardNumber", cardNumber);
            const string UriPath = "GetFuelCardIdByCardNumber";

            return SendRequest<FuelCardDto>(UriPath, contents, true);
        }

        public async Task<FuelCardDto> GetFuelCardIdByCardNumberAsync(Principal p, string cardNumber)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "cardNumber", cardNumber);
            const string UriPath = "GetFuelCardIdByCardNumber";

            return await SendRequestAsync<FuelCardDto>(UriPath, contents, true);
        }
    }
}
