/*
 * Implements ITrackingService by sending each call as a request to the service named
 * "TrackingService". The calls cover item scan history, BLE tag lookup and upkeep, unmapped tags,
 * battery updates and mobile scan uploads. Every method takes a dictionary from GetContents and
 * appends each argument under a key equal to its parameter name. It then calls the inherited
 * SendRequest or SendRequestAsync, passing the method name without the Async suffix as the action
 * and a fixed true flag. Each blocking method has an awaitable twin that builds identical
 * contents, and no method here validates, caches or reshapes values.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Tracking.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class TrackingServiceRemote : ApiClientBase, ITrackingService
    {
        public TrackingServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // This is the only service-specific state the class sets; the methods below differ
            // from one another only in their action strings and content keys.
            this.ServiceName = "TrackingService";
        }

        /// <summary>
        /// Besides p, the keys are itemId, minLocationDiffMeters and scansOnly.
        /// minLocationDiffMeters is a double with no range check, so zero or negative values are
        /// handed to AppendContent unchanged. The list returned is whatever
        /// SendRequest&lt;List&lt;ItemTrackingHistoryView&gt;&gt; yields.
        /// </summary>
        public List<ItemTrackingHistoryView> GetItemScanHistory(Principal p, Guid itemId, double minLocationDiffMeters, bool scansOnly)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "itemId", itemId);
            this.AppendContent(contents, "minLocationDiffMeters", minLocationDiffMeters);
            this.AppendContent(contents, "scansOnly", scansOnly);

            string action = "GetItemScanHistory";
            return this.SendRequest<List<ItemTrackingHistoryView>>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of GetItemScanHistory with the same four keys and action.
        /// </summary>
        public async Task<List<ItemTrackingHistoryView>> GetItemScanHistoryAsync(Principal p, Guid itemId, double minLocationDiffMeters, bool scansOnly)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "itemId", itemId);
            this.AppendContent(contents, "minLocationDiffMeters", minLocationDiffMeters);
            this.AppendContent(contents, "scansOnly", scansOnly);

            string action = "GetItemScanHistory";
            return await this.SendRequestAsync<List<ItemTrackingHistoryView>>(action, contents, true);
        }

        /// <summary>
        /// Sends p as its only argument; no organisation id is appended here, unlike
        /// SaveMobileWirelessScan, which sends orgId explicitly.
        /// </summary>
        public List<BleTagDto> GetLinkedTagsByOrg(Principal p)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);

            string action = "GetLinkedTagsByOrg";
            return this.SendRequest<List<BleTagDto>>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of GetLinkedTagsByOrg; only p is sent.
        /// </summary>
        public async Task<List<BleTagDto>> GetLinkedTagsByOrgAsync(Principal p)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);

            string action = "GetLinkedTagsByOrg";
            return await this.SendRequestAsync<List<BleTagDto>>(action, contents, true);
        }

        /// <summary>
        /// Sends an item id under the key itemId, whereas GetBleTag sends a tag id under tagId.
        /// Both arguments are plain Guids, so the compiler cannot catch a caller that passes one
        /// where the other is meant.
        /// </summary>
        public BleTagDto GetBleTagByItem(Principal p, Guid itemId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "itemId", itemId);

            string action = "GetBleTagByItem";
            return this.SendRequest<BleTagDto>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of GetBleTagByItem, with the same itemId key.
        /// </summary>
        public async Task<BleTagDto> GetBleTagByItemAsync(Principal p, Guid itemId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "itemId", itemId);

            string action = "GetBleTagByItem";
            return await this.SendRequestAsync<BleTagDto>(action, contents, true);
        }

        /// <summary>
        /// Takes the tag's own id, not an item id, and returns a single BleTagDto from the generic
        /// send call.
        /// </summary>
        public BleTagDto GetBleTag(Principal p, Guid tagId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "tagId", tagId);

            string action = "GetBleTag";
            return this.SendRequest<BleTagDto>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of GetBleTag, sending p and tagId.
        /// </summary>
        public async Task<BleTagDto> GetBleTagAsync(Principal p, Guid tagId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "tagId", tagId);

            string action = "GetBleTag";
            return await this.SendRequestAsync<BleTagDto>(action, contents, true);
        }

        /// <summary>
        /// The principal is appended under the key "principal", not the "p" used by most methods
        /// here. The key strings are literals, so renaming the parameter alone leaves the request
        /// unchanged.
        /// </summary>
        public BleTagDto GetBleTagByUniqueId(Principal principal, string uniqueId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "principal", principal);
            this.AppendContent(contents, "uniqueId", uniqueId);

            string action = "GetBleTagByUniqueId";
            return this.SendRequest<BleTagDto>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of GetBleTagByUniqueId, also keyed "principal".
        /// </summary>
        public async Task<BleTagDto> GetBleTagByUniqueIdAsync(Principal principal, string uniqueId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "principal", principal);
            this.AppendContent(contents, "uniqueId", uniqueId);

            string action = "GetBleTagByUniqueId";
            return await this.SendRequestAsync<BleTagDto>(action, contents, true);
        }

        /// <summary>
        /// This is the only request in the class sent without a principal. The contents hold just
        /// bleTagMacAddress on top of whatever GetContents supplies.
        /// </summary>
        public BleTagDto GetBleTagByMacAddress(string bleTagMacAddress)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "bleTagMacAddress", bleTagMacAddress);

            string action = "GetBleTagByMacAddress";
            return this.SendRequest<BleTagDto>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of GetBleTagByMacAddress; it too appends no principal.
        /// </summary>
        public async Task<BleTagDto> GetBleTagByMacAddressAsync(string bleTagMacAddress)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "bleTagMacAddress", bleTagMacAddress);

            string action = "GetBleTagByMacAddress";
            return await this.SendRequestAsync<BleTagDto>(action, contents, true);
        }

        /// <summary>
        /// setItemId is sent as a separate boolean beside the tag, and nothing here compares it
        /// with the tag's fields. The non-generic send returns no result to the caller.
        /// </summary>
        public void SaveBleTag(Principal p, BleTagDto tag, bool setItemId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "tag", tag);
            this.AppendContent(contents, "setItemId", setItemId);

            string action = "SaveBleTag";
            this.SendRequest(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of SaveBleTag with the same three keys.
        /// </summary>
        public async Task SaveBleTagAsync(Principal p, BleTagDto tag, bool setItemId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "tag", tag);
            this.AppendContent(contents, "setItemId", setItemId);

            string action = "SaveBleTag";
            await this.SendRequestAsync(action, contents, true);
        }

        /// <summary>
        /// DeleteBleTags and RestoreBleTags send the same two keys, p and bleTagIds, so the action
        /// string is the only thing that tells the two requests apart.
        /// </summary>
        public void DeleteBleTags(Principal p, List<Guid> bleTagIds)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "bleTagIds", bleTagIds);

            string action = "DeleteBleTags";
            this.SendRequest(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of DeleteBleTags.
        /// </summary>
        public async Task DeleteBleTagsAsync(Principal p, List<Guid> bleTagIds)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "bleTagIds", bleTagIds);

            string action = "DeleteBleTags";
            await this.SendRequestAsync(action, contents, true);
        }

        /// <summary>
        /// Same contents as DeleteBleTags; only the action string differs.
        /// </summary>
        public void RestoreBleTags(Principal p, List<Guid> bleTagIds)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "bleTagIds", bleTagIds);

            string action = "RestoreBleTags";
            this.SendRequest(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of RestoreBleTags.
        /// </summary>
        public async Task RestoreBleTagsAsync(Principal p, List<Guid> bleTagIds)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "bleTagIds", bleTagIds);

            string action = "RestoreBleTags";
            await this.SendRequestAsync(action, contents, true);
        }

        /// <summary>
        /// All new tags go in one request under the key tags, and an empty or null list is not
        /// filtered out here.
        /// </summary>
        public void AddNewBleTags(Principal p, List<UnmappedBleTagDto> tags)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "tags", tags);

            string action = "AddNewBleTags";
            this.SendRequest(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of AddNewBleTags.
        /// </summary>
        public async Task AddNewBleTagsAsync(Principal p, List<UnmappedBleTagDto> tags)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "tags", tags);

            string action = "AddNewBleTags";
            await this.SendRequestAsync(action, contents, true);
        }

        /// <summary>
        /// Unlike GetBleTagByMacAddress, this lookup carries p, and it uses the key macAddress
        /// rather than bleTagMacAddress.
        /// </summary>
        public UnmappedBleTagDto GetUnmappedBleTagByMacAddress(Principal p, string macAddress)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "macAddress", macAddress);

            string action = "GetUnmappedBleTagByMacAddress";
            return this.SendRequest<UnmappedBleTagDto>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of GetUnmappedBleTagByMacAddress.
        /// </summary>
        public async Task<UnmappedBleTagDto> GetUnmappedBleTagByMacAddressAsync(Principal p, string macAddress)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "macAddress", macAddress);

            string action = "GetUnmappedBleTagByMacAddress";
            return await this.SendRequestAsync<UnmappedBleTagDto>(action, contents, true);
        }

        /// <summary>
        /// Like GetLinkedTagsByOrg, this sends p alone, and only the action string selects unmapped
        /// rather than linked tags.
        /// </summary>
        public List<UnmappedBleTagDto> GetUnmappedBleTagsByOrg(Principal p)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);

            string action = "GetUnmappedBleTagsByOrg";
            return this.SendRequest<List<UnmappedBleTagDto>>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of GetUnmappedBleTagsByOrg.
        /// </summary>
        public async Task<List<UnmappedBleTagDto>> GetUnmappedBleTagsByOrgAsync(Principal p)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);

            string action = "GetUnmappedBleTagsByOrg";
            return await this.SendRequestAsync<List<UnmappedBleTagDto>>(action, contents, true);
        }

        /// <summary>
        /// bleTagId and macAddress are sent together under the key "principal" style used here. The
        /// client forwards bleTagId without reading it, and the answer is the plain bool from
        /// SendRequest&lt;bool&gt;.
        /// </summary>
        public bool CheckMacAddressExist(Principal principal, Guid bleTagId, string macAddress)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "principal", principal);
            this.AppendContent(contents, "bleTagId", bleTagId);
            this.AppendContent(contents, "macAddress", macAddress);

            string action = "CheckMacAddressExist";
            return this.SendRequest<bool>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of CheckMacAddressExist with the same three keys.
        /// </summary>
        public async Task<bool> CheckMacAddressExistAsync(Principal principal, Guid bleTagId, string macAddress)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "principal", principal);
            this.AppendContent(contents, "bleTagId", bleTagId);
            this.AppendContent(contents, "macAddress", macAddress);

            string action = "CheckMacAddressExist";
            return await this.SendRequestAsync<bool>(action, contents, true);
        }

        /// <summary>
        /// Sends no tag id, only the principal and the MAC address, and returns the bool the send
        /// call yields.
        /// </summary>
        public bool IsDeletedMacAddress(Principal principal, string macAddress)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "principal", principal);
            this.AppendContent(contents, "macAddress", macAddress);

            string action = "IsDeletedMacAddress";
            return this.SendRequest<bool>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of IsDeletedMacAddress.
        /// </summary>
        public async Task<bool> IsDeletedMacAddressAsync(Principal principal, string macAddress)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "principal", principal);
            this.AppendContent(contents, "macAddress", macAddress);

            string action = "IsDeletedMacAddress";
            return await this.SendRequestAsync<bool>(action, contents, true);
        }

        /// <summary>
        /// Nothing here checks whether tagIdentifier is a MAC address. It is sent as a string, with
        /// byMacAddress under its own key, so the caller has to set the two values consistently.
        /// </summary>
        public bool CheckTagExists(Principal principal, Guid bleTagId, string tagIdentifier, bool byMacAddress)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "principal", principal);
            this.AppendContent(contents, "bleTagId", bleTagId);
            this.AppendContent(contents, "tagIdentifier", tagIdentifier);
            this.AppendContent(contents, "byMacAddress", byMacAddress);

            string action = "CheckTagExists";
            return this.SendRequest<bool>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of CheckTagExists with the same four keys.
        /// </summary>
        public async Task<bool> CheckTagExistsAsync(Principal principal, Guid bleTagId, string tagIdentifier, bool byMacAddress)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "principal", principal);
            this.AppendContent(contents, "bleTagId", bleTagId);
            this.AppendContent(contents, "tagIdentifier", tagIdentifier);
            this.AppendContent(contents, "byMacAddress", byMacAddress);

            string action = "CheckTagExists";
            return await this.SendRequestAsync<bool>(action, contents, true);
        }

        /// <summary>
        /// Uses the same identifier-plus-flag pair as CheckTagExists but sends no tag id.
        /// </summary>
        public bool IsTagDeleted(Principal principal, string tagIdentifier, bool byMacAddress)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "principal", principal);
            this.AppendContent(contents, "tagIdentifier", tagIdentifier);
            this.AppendContent(contents, "byMacAddress", byMacAddress);

            string action = "IsTagDeleted";
            return this.SendRequest<bool>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of IsTagDeleted.
        /// </summary>
        public async Task<bool> IsTagDeletedAsync(Principal principal, string tagIdentifier, bool byMacAddress)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "principal", principal);
            this.AppendContent(contents, "tagIdentifier", tagIdentifier);
            this.AppendContent(contents, "byMacAddress", byMacAddress);

            string action = "IsTagDeleted";
            return await this.SendRequestAsync<bool>(action, contents, true);
        }

        /// <summary>
        /// The whole batch of TagBatteryUpdate entries goes in one request with no result; the same
        /// update type also travels inside SaveMobileWirelessScan.
        /// </summary>
        public void UpdateBleTagBatteryInfo(Principal p, List<TagBatteryUpdate> updates)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "updates", updates);

            string action = "UpdateBleTagBatteryInfo";
            this.SendRequest(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of UpdateBleTagBatteryInfo.
        /// </summary>
        public async Task UpdateBleTagBatteryInfoAsync(Principal p, List<TagBatteryUpdate> updates)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "updates", updates);

            string action = "UpdateBleTagBatteryInfo";
            await this.SendRequestAsync(action, contents, true);
        }

        /// <summary>
        /// Sends six values in one request: p, orgId as a string, the scanned itemIds, scannedAt as
        /// a Guid, scannedOn as a DateTimeOffset (which carries its UTC offset), and updates.
        /// Because updates is included, battery readings go with the scan rather than through a
        /// separate UpdateBleTagBatteryInfo call.
        /// </summary>
        public void SaveMobileWirelessScan(Principal p, string orgId, List<Guid> itemIds, Guid scannedAt, DateTimeOffset scannedOn, List<TagBatteryUpdate> updates)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "orgId", orgId);
            this.AppendContent(contents, "itemIds", itemIds);
            this.AppendContent(contents, "scannedAt", scannedAt);
            this.AppendContent(contents, "scannedOn", scannedOn);
            this.AppendContent(contents, "updates", updates);

            string action = "SaveMobileWirelessScan";
            this.SendRequest(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of SaveMobileWirelessScan with the same six keys.
        /// </summary>
        public async Task SaveMobileWirelessScanAsync(Principal p, string orgId, List<Guid> itemIds, Guid scannedAt, DateTimeOffset scannedOn, List<TagBatteryUpdate> updates)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "orgId", orgId);
            this.AppendContent(contents, "itemIds", itemIds);
            this.AppendContent(contents, "scannedAt", scannedAt);
            this.AppendContent(contents, "scannedOn", scannedOn);
            this.AppendContent(contents, "updates", updates);

            string action = "SaveMobileWirelessScan";
            await this.SendRequestAsync(action, contents, true);
        }

        /// <summary>
        /// Differs from SaveMobileWirelessScan by sending full BleTagDto objects under scannedTags
        /// instead of item ids and battery updates. scannedAt and scannedOn use the same keys in
        /// both methods.
        /// </summary>
        public void SaveMobileLocationScan(Principal p, string orgId, Guid scannedAt, DateTimeOffset scannedOn, List<BleTagDto> scannedTags)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "orgId", orgId);
            this.AppendContent(contents, "scannedAt", scannedAt);
            this.AppendContent(contents, "scannedOn", scannedOn);
            this.AppendContent(contents, "scannedTags", scannedTags);

            string action = "SaveMobileLocationScan";
            this.SendRequest(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of SaveMobileLocationScan.
        /// </summary>
        public async Task SaveMobileLocationScanAsync(Principal p, string orgId, Guid scannedAt, DateTimeOffset scannedOn, List<BleTagDto> scannedTags)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "orgId", orgId);
            this.AppendContent(contents, "scannedAt", scannedAt);
            this.AppendContent(contents, "scannedOn", scannedOn);
            this.AppendContent(contents, "scannedTags", scannedTags);

            string action = "SaveMobileLocationScan";
            await this.SendRequestAsync(action, contents, true);
        }

        /// <summary>
        /// scanTypes is a list of free strings sent unchanged; nothing here checks them against a
        /// known set.
        /// </summary>
        public List<ItemTrackingHistory> GetAllItemScanHistoryByUserAndScanType(Principal p, List<string> scanTypes)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "scanTypes", scanTypes);

            string action = "GetAllItemScanHistoryByUserAndScanType";
            return this.SendRequest<List<ItemTrackingHistory>>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of GetAllItemScanHistoryByUserAndScanType.
        /// </summary>
        public async Task<List<ItemTrackingHistory>> GetAllItemScanHistoryByUserAndScanTypeAsync(Principal p, List<string> scanTypes)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "scanTypes", scanTypes);

            string action = "GetAllItemScanHistoryByUserAndScanType";
            return await this.SendRequestAsync<List<ItemTrackingHistory>>(action, contents, true);
        }

        /// <summary>
        /// Filters by TrackingSourceType values rather than strings. Like the previous method it
        /// returns List&lt;ItemTrackingHistory&gt;, not the ItemTrackingHistoryView list that
        /// GetItemScanHistory returns.
        /// </summary>
        public List<ItemTrackingHistory> GetUserScanHistory(Principal p, List<TrackingSourceType> trackingSources)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "trackingSources", trackingSources);

            string action = "GetUserScanHistory";
            return this.SendRequest<List<ItemTrackingHistory>>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of GetUserScanHistory.
        /// </summary>
        public async Task<List<ItemTrackingHistory>> GetUserScanHistoryAsync(Principal p, List<TrackingSourceType> trackingSources)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "trackingSources", trackingSources);

            string action = "GetUserScanHistory";
            return await this.SendRequestAsync<List<ItemTrackingHistory>>(action, contents, true);
        }

        /// <summary>
        /// Sends p alone and returns the list of item Guids the send call yields.
        /// </summary>
        public List<Guid> GetAllWirelessTagItemIDs(Principal p)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);

            string action = "GetAllWirelessTagItemIDs";
            return this.SendRequest<List<Guid>>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of GetAllWirelessTagItemIDs.
        /// </summary>
        public async Task<List<Guid>> GetAllWirelessTagItemIDsAsync(Principal p)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);

            string action = "GetAllWirelessTagItemIDs";
            return await this.SendRequestAsync<List<Guid>>(action, contents, true);
        }

        /// <summary>
        /// Sends p alone and returns TagModelDto entries. The action string is a literal
        /// independent of the method name, so renaming the method leaves the request unchanged.
        /// </summary>
        public List<TagModelDto> GetKnownTormeTo(Principal p)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);

            string action = "GetKnownTormeTo";
            return this.SendRequest<List<TagModelDto>>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of GetKnownTormeTo, sending the same action and key.
        /// </summary>
        public async Task<List<TagModelDto>> GetKnownTormeToAsync(Principal p)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);

            string action = "GetKnownTormeTo";
            return await this.SendRequestAsync<List<TagModelDto>>(action, contents, true);
        }
    }
}
