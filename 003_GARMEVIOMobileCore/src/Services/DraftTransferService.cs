/*
 * Calls the transfer draft endpoints to read, save and delete a draft and its items, reducing each
 * BaseService result to either the payload or a success flag. Reads return null whenever IsSuccess
 * is false. Saves and deletes return IsSuccess alone, so the model's error message is not passed
 * back to callers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ri.ValvoTo.Shared.Dto.Transfer;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Mobile.Core.Services
{
    public class DraftTransferService : BaseService
    {
        public async Task<DraftTransferDto> GetDraft(Guid draftId)
        {
            var results = await GetHttp<DraftTransferDto>($"transfer/draft/{draftId}/");

            if (results.IsSuccess)
            {
                return results.Response;
            }

            return null;

        }
        
        /// <summary>
        /// The draft id goes into the path, and the items come back as one list.
        /// </summary>
        public async Task<List<DraftTransferItemDto>> GetDraftItems(Guid draftId)
        {
            var results = await GetHttp<List<DraftTransferItemDto>>($"transfer/draft/{draftId}/items");

            if (results.IsSuccess)
            {
                return results.Response;
            }

            return null;

        }

        /// <summary>
        /// Drafts go to transfer/draft by POST. The reply is parsed as DefaultResponseDto, but only
        /// IsSuccess is used.
        /// </summary>
        public async Task<bool> SaveDraft(DraftTransferDto draft)
        {
            var results = await PostHttp<DefaultResponseDto>("transfer/draft", null, draft);

            if (results.IsSuccess)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Items are posted separately from their draft, to transfer/draft/item.
        /// </summary>
        public async Task<bool> SaveDraftItem(DraftTransferItemDto draftItem)
        {
            var results = await PostHttp<DefaultResponseDto>("transfer/draft/item", null, draftItem);

            if (results.IsSuccess)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// No token is passed, so the delete uses the stored session token through DeleteHttp.
        /// </summary>
        public async Task<bool> DeleteDraft(Guid draftId)
        {
            var results = await DeleteHttp<DefaultResponseDto>($"transfer/draft/{draftId}/");

            try
            {
                return results.IsSuccess;

            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Removes a single item, putting both the draft id and the item id in the path.
        /// </summary>
        public async Task<bool> DeleteDraftItemAsync(Guid draftId, Guid itemId)
        {
            var results = await DeleteHttp<DefaultResponseDto>($"transfer/draft/{draftId}/{itemId}");

            try
            {
                return results.IsSuccess;

            }
            catch
            {
                return false;
            }

        }

    }
}
