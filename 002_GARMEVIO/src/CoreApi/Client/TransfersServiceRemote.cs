using GARMEVIO.Stock.Contracts;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;
using System;
using System.Data;
namespace GARMEVIO.CoreApi.Client {
    /// <summary>
    /// Remote proxy for the transfers service. Each method has a blocking form and an async form
    /// that send identical method names and keys, so a change to one must be mirrored in the other.
    /// </summary>
    public class TransfersServiceRemote : ApiClientBase, ITransfersService {
        /// <summary>
        /// TransfersServiceRemote
        /// </summary>
        /// <param name="apiUrl"></param>
        /// <param name="authToken"></param>
        public TransfersServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken) {
            // Every request from this class is routed under this service name, so it must match
            // the name the remote side registers.
            this.ServiceName = "TransfersService";
        }
        /// <summary>
        /// Gets the transfer header.
        /// </summary>
        /// <param name="orgId">The org id.</param>
        /// <param name="transferId">The transfer id.</param>
        /// <returns></returns>
        public HeaderDto GetTransferHeader(string orgId, Guid transferId) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            // The Guid goes through the same serialization as every other argument, so the remote
            // side receives it as text under the key "transferId".
            AppendContent(contents, "transferId", transferId);
            const string method = "GetTransferHeader";
            // The value true is passed on every call in this file, so a different value here would
            // make this method behave unlike its siblings.
            HeaderDto result = SendRequest<HeaderDto>(method, contents, true);
            return result;
        }
        /// <summary>
        /// GetTransferHeaderAsync
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="transferId"></param>
        public async Task<HeaderDto> GetTransferHeaderAsync(string orgId, Guid transferId) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "transferId", transferId);
            const string method = "GetTransferHeader";
            HeaderDto result = await SendRequestAsync<HeaderDto>(
                method, contents, true);
            return result;
        }
        /// <summary>
        /// Gets the transfer headers.
        /// </summary>
        /// <param name="orgId">The org id.</param>
        /// <param name="transferIds">The transfer ids.</param>
        /// <returns></returns>
        public List<HeaderDto> GetTransferHeaders(string orgId, List<Guid> transferIds) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            // The whole list is sent as a single entry under one key. An empty list is still sent
            // and is not skipped on the client.
            AppendContent(contents, "transferIds", transferIds);
            const string method = "GetTransferHeaders";
            List<HeaderDto> result = SendRequest<List<HeaderDto>>(method, contents, true);
            return result;
        }
        /// <summary>
        /// GetTransferHeadersAsync
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="transferIds"></param>
        public async Task<List<HeaderDto>> GetTransferHeadersAsync(string orgId, List<Guid> transferIds) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "transferIds", transferIds);
            const string method = "GetTransferHeaders";
            List<HeaderDto> result = await SendRequestAsync<List<HeaderDto>>(
                method, contents, true);
            return result;
        }
        /// <summary>
        /// Gets the transfer return dates.
        /// </summary>
        /// <param name="orgId">The org id.</param>
        /// <param name="transferLineIds">The transfer line ids.</param>
        /// <returns></returns>
        public List<LineDto> GetTransferReturnDates(string orgId, IEnumerable<Guid> transferLineIds) {
            // The line ids are passed as an IEnumerable, so a deferred query is run when it is
            // appended here, before the request is sent.
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "transferLineIds", transferLineIds);
            const string method = "GetTransferReturnDates";
            List<LineDto> result = SendRequest<List<LineDto>>(method, contents, true);
            return result;
        }
        /// <summary>
        /// GetTransferReturnDatesAsync
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="transferLineIds"></param>
        public async Task<List<LineDto>> GetTransferReturnDatesAsync(string orgId, IEnumerable<Guid> transferLineIds) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "transferLineIds", transferLineIds);
            const string method = "GetTransferReturnDates";
            List<LineDto> result = await SendRequestAsync<List<LineDto>>(
                method, contents, true);
            return result;
        }
        /// <summary>
        /// Gets the id of the transfer from the line id.
        /// </summary>
        /// <param name="orgId">The org id.</param>
        /// <param name="lineId">The line id.</param>
        /// <returns></returns>
        public Guid GetTransferId(string orgId, Guid lineId) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "lineId", lineId);
            const string method = "GetTransferId";
            // The result is read as a Guid value type, so the caller always gets a Guid back, with
            // no null to test.
            Guid result = SendRequest<Guid>(method, contents, true);
            return result;
        }
        /// <summary>
        /// GetTransferIdAsync
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="lineId"></param>
        public async Task<Guid> GetTransferIdAsync(string orgId, Guid lineId) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "lineId", lineId);
            const string method = "GetTransferId";
            Guid result = await SendRequestAsync<Guid>(
                method, contents, true);
            return result;
        }
        /// <summary>
        /// Gets the pickticket number.
        /// </summary>
        /// <param name="orgId">The org id.</param>
        /// <param name="TransferId">The pickticket id.</param>
        /// <returns></returns>
        public string GetPickticketNumber(string orgId, Guid TransferId) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            // The key keeps the capital T from the parameter name, and the remote side matches on
            // that exact spelling.
            AppendContent(contents, "TransferId", TransferId);
            const string method = "GetPickticketNumber";
            // The number comes back as a string, so any leading zeros or formatting from the
            // remote side are kept.
            string result = SendRequest<string>(method, contents, true);
            return result;
        }
        /// <summary>
        /// GetPickticketNumberAsync
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="TransferId"></param>
        public async Task<string> GetPickticketNumberAsync(string orgId, Guid TransferId) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "TransferId", TransferId);
            const string method = "GetPickticketNumber";
            string result = await SendRequestAsync<string>(
                method, contents, true);
            return result;
        }
        /// <summary>
        /// Whether or not the line id exists in the system.
        /// </summary>
        /// <param name="orgId">The org id.</param>
        /// <param name="lineId">The line id.</param>
        /// <returns></returns>
        public bool LineExists(string orgId, Guid lineId) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "lineId", lineId);
            const string method = "LineExists";
            // The result is read as a bool value type, so the caller gets a plain true or false
            // with no third state.
            bool result = SendRequest<bool>(method, contents, true);
            return result;
        }
        /// <summary>
        /// LineExistsAsync
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="lineId"></param>
        public async Task<bool> LineExistsAsync(string orgId, Guid lineId) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "lineId", lineId);
            const string method = "LineExists";
            bool result = await SendRequestAsync<bool>(
                method, contents, true);
            return result;
        }
        /// <summary>
        /// Processes the transfer header and transfer lines, transfering them from a virtual
        /// stockpoint to a physical stockpoint.
        /// </summary>
        /// <param name="orgId">The org id.</param>
        /// <param name="header">The header.</param>
        /// <param name="lines">The lines.</param>
        /// <param name="signature"></param>
        public void Process(
            string orgId, HeaderDto header, IList<LineViewDto> lines, Signature signature) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "header", header);
            AppendContent(contents, "lines", lines);
            AppendContent(contents, "signature", signature);
            const string method = "Process";
            // The call sends no response type, so nothing is returned to the caller.
            SendRequest(method, contents, true);
        }
        /// <summary>
        /// ProcessAsync
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="header"></param>
        /// <param name="lines"></param>
        /// <param name="signature"></param>
        public async Task ProcessAsync(
            string orgId, HeaderDto header, IList<LineViewDto> lines, Signature signature) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "header", header);
            AppendContent(contents, "lines", lines);
            AppendContent(contents, "signature", signature);
            const string method = "Process";
            await SendRequestAsync(method, contents, true);
        }
        /// <param name="orgId"></param>
        /// <param name="returnDate"></param>
        /// <param name="transferId"></param>
        /// <param name="transferLineId"></param>
        public void UpdateReturnDate(Guid transferId, string orgId, DateTime? returnDate, Guid? transferLineId) {
            // The transfer id comes first in the signature, unlike most methods here, but keys are
            // matched by name, so the argument order does not affect the request.
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "transferId", transferId);
            AppendContent(contents, "orgId", orgId);
            // Both nullable values are always appended, even when they are null, so the remote
            // side receives the key with an empty value and does not find it missing.
            AppendContent(contents, "returnDate", returnDate);
            AppendContent(contents, "transferLineId", transferLineId);
            const string method = "UpdateReturnDate";
            SendRequest(method, contents, true);
        }
        /// <summary>
        /// UpdateReturnDateAsync
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="returnDate"></param>
        /// <param name="transferId"></param>
        /// <param name="transferLineId"></param>
        public async Task UpdateReturnDateAsync(Guid transferId, string orgId, DateTime? returnDate, Guid? transferLineId) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "transferId", transferId);
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "returnDate", returnDate);
            AppendContent(contents, "transferLineId", transferLineId);
            const string method = "UpdateReturnDate";
            await SendRequestAsync(method, contents, true);
        }
        /// <summary>
        /// Gets the transfer lines by transaction id.
        /// </summary>
        /// <param name="orgId">The org id.</param>
        /// <param name="transactionId">The transaction id.</param>
        /// <returns></returns>
        public List<LineDto> GetTransferLinesByTransaction(string orgId, Guid transactionId) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "transactionId", transactionId);
            const string method = "GetTransferLinesByTransaction";
            List<LineDto> result = SendRequest<List<LineDto>>(method, contents, true);
            return result;
        }
        /// <summary>
        /// Gets the transfer lines by transaction id.
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="transactionId"></param>
        public async Task<List<LineDto>> GetTransferLinesByTransactionAsync(string orgId, Guid transactionId) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "transactionId", transactionId);
            const string method = "GetTransferLinesByTransaction";
            List<LineDto> result = await SendRequestAsync<List<LineDto>>(
                method, contents, true);
            return result;
        }
        /// <param name="orgId"></param>
        /// <param name="fromNumber"></param>
        /// <param name="toNumber"></param>
        /// <param name="fromId"></param>
        /// <param name="toId"></param>
        /// <param name="byId"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="includeDeleted"></param>
        /// <param name="includeDrafts"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<TransferBrowser> GetTransferBrowsers(string orgId, string fromNumber, string toNumber, Guid? fromId, Guid? toId, Guid? byId, DateTime? from, DateTime? to, bool includeDeleted, bool includeDrafts, Guid? userId) {
            // All eleven filters are always sent, including null ids and dates and false flags.
            // The remote side decides which of them narrow the search.
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "fromNumber", fromNumber);
            AppendContent(contents, "toNumber", toNumber);
            AppendContent(contents, "fromId", fromId);
            AppendContent(contents, "toId", toId);
            AppendContent(contents, "byId", byId);
            // The keys "from" and "to" are the date range, while "fromId" and "toId" are ids.
            // Mixing them up would filter on the wrong field.
            AppendContent(contents, "from", from);
            AppendContent(contents, "to", to);
            // The bools are sent as values every time, so false explicitly excludes deleted or
            // draft transfers and does not mean "no filter".
            AppendContent(contents, "includeDeleted", includeDeleted);
            AppendContent(contents, "includeDrafts", includeDrafts);
            AppendContent(contents, "userId", userId);
            const string method = "GetTransferBrowsers";
            List<TransferBrowser> result = SendRequest<List<TransferBrowser>>(method, contents, true);
            return result;
        }
        /// <summary>
        /// GetTransferBrowsersAsync
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="fromNumber"></param>
        /// <param name="toNumber"></param>
        /// <param name="fromId"></param>
        /// <param name="toId"></param>
        /// <param name="byId"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="includeDeleted"></param>
        /// <param name="includeDrafts"></param>
        /// <param name="userId"></param>
        public async Task<List<TransferBrowser>> GetTransferBrowsersAsync(string orgId, string fromNumber, string toNumber, Guid? fromId, Guid? toId, Guid? byId, DateTime? from, DateTime? to, bool includeDeleted, bool includeDrafts, Guid? userId) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "fromNumber", fromNumber);
            AppendContent(contents, "toNumber", toNumber);
            AppendContent(contents, "fromId", fromId);
            AppendContent(contents, "toId", toId);
            AppendContent(contents, "byId", byId);
            AppendContent(contents, "from", from);
            AppendContent(contents, "to", to);
            AppendContent(contents, "includeDeleted", includeDeleted);
            AppendContent(contents, "includeDrafts", includeDrafts);
            AppendContent(contents, "userId", userId);
            const string method = "GetTransferBrowsers";
            List<TransferBrowser> result = await SendRequestAsync<List<TransferBrowser>>(
                method, contents, true);
            return result;
        }
        /// <summary>
        /// UpdateHeaders
        /// </summary>
        /// <param name="dt"></param>
        public void UpdateHeaders(DataTable dt) {
            Dictionary<string, string> contents = GetContents();
            // A DataTable goes through AppendDataTable instead of AppendContent, so its rows are
            // serialized separately from the other arguments.
            AppendDataTable(contents, "dt", dt);
            const string method = "UpdateHeaders";
            // The remote side uses the column names in the table, so they must match what it
            // expects for headers.
            SendRequest(method, contents, true);
        }
        /// <summary>
        /// UpdateHeadersAsync
        /// </summary>
        /// <param name="dt"></param>
        public async Task UpdateHeadersAsync(DataTable dt) {
            Dictionary<string, string> contents = GetContents();
            AppendDataTable(contents, "dt", dt);
            const string method = "UpdateHeaders";
            await SendRequestAsync(method, contents, true);
        }
        /// <summary>
        /// UpdateLines
        /// </summary>
        /// <param name="dt"></param>
        public void UpdateLines(DataTable dt) {
            Dictionary<string, string> contents = GetContents();
            // Both this method and UpdateHeaders send the table under the key "dt". Only the
            // method name tells the remote side whether it holds headers or lines.
            AppendDataTable(contents, "dt", dt);
            const string method = "UpdateLines";
            SendRequest(method, contents, true);
        }
        /// <summary>
        /// UpdateLinesAsync
        /// </summary>
        /// <param name="dt"></param>
        public async Task UpdateLinesAsync(DataTable dt) {
            Dictionary<string, string> contents = GetContents();
            AppendDataTable(contents, "dt", dt);
            const string method = "UpdateLines";
            await SendRequestAsync(method, contents, true);
        }
        /// <summary>
        /// Gets an item's last Transfer line from a given organization. If the item is in
        /// multiple transfers, then it gets the most recent line based on the date.
        /// </summary>
        /// <param name="orgId">The org id.</param>
        /// <param name="itemId">The item id.</param>
        /// <returns></returns>
        public LineDto GetItemLastTransferLine(string orgId, Guid itemId) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemId", itemId);
            const string method = "GetItemLastTransferLine";
            // When the item is in several transfers, the remote side picks the line with the most
            // recent date.
            LineDto result = SendRequest<LineDto>(method, contents, true);
            return result;
        }
        /// <summary>
        /// GetItemLastTransferLineAsync
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="itemId"></param>
        public async Task<LineDto> GetItemLastTransferLineAsync(string orgId, Guid itemId) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemId", itemId);
            const string method = "GetItemLastTransferLine";
            LineDto result = await SendRequestAsync<LineDto>(
                method, contents, true);
            return result;
        }
        /// <summary>
        /// Processes the transfer header and transfer lines.
        /// Verification is delegated to the Transfer Validator.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <param name="header">The header.</param>
        /// <param name="lines">The lines.</param>
        /// <param name="signature">The signature.</param>
        public void ProcessTransfer(Principal p, HeaderDto header, IList<LineViewDto> lines, Signature signature) {
            // The remote method named here differs from "Process", even though the arguments are
            // similar apart from the Principal.
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "header", header);
            AppendContent(contents, "lines", lines);
            AppendContent(contents, "signature", signature);
            const string method = "ProcessTransfer";
            SendRequest(method, contents, true);
        }
        /// <summary>
        /// ProcessTransferAsync
        /// </summary>
        /// <param name="p"></param>
        /// <param name="header"></param>
        /// <param name="lines"></param>
        /// <param name="signature"></param>
        public async Task ProcessTransferAsync(Principal p, HeaderDto header, IList<LineViewDto> lines, Signature signature) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "header", header);
            AppendContent(contents, "lines", lines);
            AppendContent(contents, "signature", signature);
            const string method = "ProcessTransfer";
            await SendRequestAsync(method, contents, true);
        }
        /// <summary>
        /// Updates the already processed transfer transfer lines' order line id
        /// </summary>
        /// <param name="p">The p.</param>
        /// <param name="header">The header.</param>
        /// <param name="lines">The lines.</param>
        public void UpdateProcessedTransfer(Principal p, HeaderDto header, List<LineDto> lines) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "header", header);
            // The lines are LineDto here, not LineViewDto as in ProcessTransfer, so they serialize
            // with different fields.
            AppendContent(contents, "lines", lines);
            const string method = "UpdateProcessedTransfer";
            // This updates transfers that were already processed and does not process them again.
            SendRequest(method, contents, true);
        }
        /// <summary>
        /// UpdateProcessedTransferAsync
        /// </summary>
        /// <param name="p"></param>
        /// <param name="header"></param>
        /// <param name="lines"></param>
        public async Task UpdateProcessedTransferAsync(Principal p, HeaderDto header, List<LineDto> lines) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "header", header);
            AppendContent(contents, "lines", lines);
            const string method = "UpdateProcessedTransfer";
            await SendRequestAsync(method, contents, true);
        }
    }
}
