/*
 * Manages return tickets through a resolved IReturnsService contract rather than HTTP, along with
 * a locally stored return ticket read and written through _dataRepository. The constructor
 * resolves the contract and AppService and caches the app settings. The cached UserId then filters
 * the draft history to the current user. Most methods forward their arguments to the contract with
 * a null first argument. UpdateSqlReturn merges only the supplied ids and names into the stored
 * ticket, and creates the ticket if none exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Mapper;
using GARMEVIO.Returns.Contracts;

namespace GARMEVIO.Mobile.Core.Services
{
    public class ReturnsService : BaseService
    {
       GARMEVIO.Returns.Contracts.IReturnsService _returnsService;
       AppService _appService;
       /// <summary>
       /// Read once in the constructor. GetDraftReturnsHistory filters by its UserId.
       /// </summary>
       SqlAppSettings _appSettings;

        public ReturnsService()
        {
            _returnsService = AppInfo.CoreApiService.Resolve<GARMEVIO.Returns.Contracts.IReturnsService>();
            _appService = XLabs.Ioc.Resolver.Resolve<AppService>();
            _appSettings = _appService.GetAppSetting();
        }

        public async Task<List<ReturnTicketViewDto>> GetReturnsHistory()
        {
            var history = await _returnsService.GetReturnsAsync(null, "");
            if (history == null) return null;

            return history;
        }

        public List<ReturnTicketViewDto> GetDraftReturnsHistory(bool isDraft)
        {
            // Calls the synchronous GetReturns with true as the last argument, then keeps only the
            // tickets whose UserId matches the cached settings.
            var history =  _returnsService.GetReturns(null, "", null, null, true);
            if (history == null) return null;

            history = history.Where(x => x.UserId == _appSettings.UserId).ToList();
            return history;
        }

        public async Task<ReturnTicketViewDto> GetReturnsItems(Guid returnTicketId)
        {
            var items = await  _returnsService.GetReturnAsync(null, returnTicketId, false);
            if (items == null) return null;

            return items; 
        }

        public Guid CreateReturn(Guid returnFromId, Guid returnToId, List<ReturnItemIdQuantity> items, bool isDraft = false, DateTimeOffset? dueDate = null)
        {
            // The contract's argument order differs from this signature: dueDate and isDraft come
            // before returnToId.
            return _returnsService.CreateReturn(null, returnFromId, items, dueDate, isDraft, returnToId);
        }

        public void AddItemsToReturn(Guid returnTicketId, List<ReturnItemIdQuantity> items)
        {
            _returnsService.AddItemsToReturn(null, returnTicketId, items);
        }

        public void RemoveItemsFromReturn(Guid returnTicketId, List<Guid> items)
        {
            _returnsService.RemoveItemsFromReturn(null, returnTicketId, items);
        }

        public void UpdateReturnHeader(Guid returnTicketId, Guid returnFromId, Guid returnToId, DateTimeOffset? dueDate = null)
        {
            _returnsService.UpdateReturnHeader(null, returnTicketId, returnFromId, returnToId, dueDate);
        }

        public Guid SubmitReturn(Guid returnTicketId, int sourceId, Guid? returnToId = null, DateTimeOffset? dueDate = null)
        {
            // The contract receives null in the slot after returnToId, and sourceId goes last.
            return _returnsService.SubmitReturn(null, returnTicketId, returnToId, null, dueDate, sourceId);
        }


        public void DeleteReturn(Guid returnTicketId)
        {
            _returnsService.DeleteReturn(null, returnTicketId);
        }

        public SqlReturnTicket GetReturnTicket() 
        {
            return _dataRepository.GetReturnTicket();
        }

        public void UpdateSqlReturn(Guid? fromId = null, Guid? toId = null, string fromName = "", string toName = "")
        {
            // When nothing is stored, a new ticket is created. A first call with only fromId
            // therefore saves a ticket that has just FromId set.
            var returnTicket = _dataRepository.GetReturnTicket();
            if (returnTicket == null)
                returnTicket = new SqlReturnTicket();

            if (fromId != null && fromId.HasValue)
                returnTicket.FromId = fromId.Value;
            if (toId != null && toId.HasValue)
                returnTicket.ToId = toId.Value;
            // An empty string means leave unchanged, so a name cannot be cleared here. A null name
            // is not equal to string.Empty, so it is written.
            if (fromName != string.Empty)
                returnTicket.FromName = fromName;
            if (toName != string.Empty)
                returnTicket.ToName = toName;

            _dataRepository.SaveReturnTicket(returnTicket);
        }


        public List<ReturnTicketViewDto >LoadDrafts(Guid returnTicketId)
        {
            var loadDrafts = _returnsService.LoadDrafts(null, returnTicketId);
            if (loadDrafts == null) return null;

           return loadDrafts;
        }
    }
}
