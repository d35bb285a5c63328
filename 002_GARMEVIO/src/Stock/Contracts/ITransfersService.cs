/*
 * Declares the transfer contract: it reads headers, lines and return dates, processes and updates
 * transfers, and applies bulk updates from DataTable rows. Most methods take orgId as a string.
 * ProcessTransfer and UpdateProcessedTransfer take a Principal, and the two bulk updates take only
 * a DataTable. Every method has an async twin.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Data;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    public interface ITransfersService
    {
        HeaderDto GetTransferHeader(string orgId, Guid transferId);
        Task<HeaderDto> GetTransferHeaderAsync(string orgId, Guid transferId);
        List<HeaderDto> GetTransferHeaders(string orgId, List<Guid> transferIds);
        Task<List<HeaderDto>> GetTransferHeadersAsync(string orgId, List<Guid> transferIds);
        /// <summary>
        /// Accepts any IEnumerable of line ids, so a lazy sequence is enumerated by whichever
        /// implementation runs.
        /// </summary>
        List<LineDto> GetTransferReturnDates(string orgId, IEnumerable<Guid> transferLineIds);
        Task<List<LineDto>> GetTransferReturnDatesAsync(string orgId, IEnumerable<Guid> transferLineIds);
        Guid GetTransferId(string orgId, Guid lineId);
        Task<Guid> GetTransferIdAsync(string orgId, Guid lineId);
        /// <summary>
        /// The second parameter is spelled TransferId with a capital T, and named arguments must
        /// use that spelling.
        /// </summary>
        string GetPickticketNumber(string orgId, Guid TransferId);
        Task<string> GetPickticketNumberAsync(string orgId, Guid TransferId);
        bool LineExists(string orgId, Guid lineId);
        Task<bool> LineExistsAsync(string orgId, Guid lineId);
        /// <summary>
        /// Two processing entry points take the same header, lines and signature: Process takes an
        /// orgId string and ProcessTransfer takes a Principal.
        /// </summary>
        void Process(string orgId, HeaderDto header, IList<LineViewDto> lines, Signature signature);
        Task ProcessAsync(string orgId, HeaderDto header, IList<LineViewDto> lines, Signature signature);
        /// <summary>
        /// Takes transferId before orgId, unlike the other methods here. Both returnDate and
        /// transferLineId are nullable.
        /// </summary>
        void UpdateReturnDate(Guid transferId, string orgId, DateTime? returnDate, Guid? transferLineId);
        Task UpdateReturnDateAsync(Guid transferId, string orgId, DateTime? returnDate, Guid? transferLineId);
        List<LineDto> GetTransferLinesByTransaction(string orgId, Guid transactionId);
        Task<List<LineDto>> GetTransferLinesByTransactionAsync(string orgId, Guid transactionId);
        /// <summary>
        /// orgId and both include flags must be given, while the ids and dates are nullable
        /// filters.
        /// </summary>
        List<TransferBrowser> GetTransferBrowsers(string orgId, string fromNumber, string toNumber, Guid? fromId,
            Guid? toId, Guid? byId, DateTime? from, DateTime? to, bool includeDeleted, bool includeDrafts, Guid? userId);
        Task<List<TransferBrowser>> GetTransferBrowsersAsync(string orgId, string fromNumber, string toNumber, Guid? fromId,
            Guid? toId, Guid? byId, DateTime? from, DateTime? to, bool includeDeleted, bool includeDrafts, Guid? userId);
        /// <summary>
        /// UpdateHeaders and UpdateLines take a System.Data.DataTable with neither an orgId nor a
        /// Principal.
        /// </summary>
        void UpdateHeaders(DataTable dt);
        Task UpdateHeadersAsync(DataTable dt);
        void UpdateLines(DataTable dt);
        Task UpdateLinesAsync(DataTable dt);
        LineDto GetItemLastTransferLine(string orgId, Guid itemId);
        Task<LineDto> GetItemLastTransferLineAsync(string orgId, Guid itemId);
        void ProcessTransfer(Principal p, HeaderDto header, IList<LineViewDto> lines, Signature signature);
        Task ProcessTransferAsync(Principal p, HeaderDto header, IList<LineViewDto> lines, Signature signature);
        /// <summary>
        /// Takes a List&lt;LineDto&gt; rather than the IList&lt;LineViewDto&gt; that
        /// ProcessTransfer takes.
        /// </summary>
        void UpdateProcessedTransfer(Principal p, HeaderDto header, List<LineDto> lines);
        Task UpdateProcessedTransferAsync(Principal p, HeaderDto header, List<LineDto> lines);
    }
}
