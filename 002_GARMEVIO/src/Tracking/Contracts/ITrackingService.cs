/*
 * Declares the tracking contract: a numeric source-type enum and a service interface for item scan
 * history, BleTagDto records (looked up, saved, deleted, restored, checked for existence),
 * UnmappedBleTagDto records, battery updates and mobile scan submissions. Every operation is a
 * blocking method followed by an Async twin with the same parameter list, returning Task or
 * Task<T> in place of void or T, so an implementing class must supply both. Every member except
 * GetBleTagByMacAddress and its twin takes a Principal as its first argument. GetUserScanHistory
 * filters by TrackingSourceType values, while GetAllItemScanHistoryByUserAndScanType filters by
 * plain strings.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;
#endregion


namespace GARMEVIO.Tracking.Contracts
{
    
    /// <summary>
    /// Members carry explicit int values 1 through 14 with no gaps and none is 0, so
    /// default(TrackingSourceType), or an unset field of this type, is 0, an unnamed value for
    /// which Enum.IsDefined returns false. Changing a number changes what any stored or transmitted
    /// integer maps to, so a new member should take a fresh value such as 15.
    /// </summary>
    public enum TrackingSourceType: int {
        
        Count = 1,
        
        InventoryManager = 2,
        
        MobileCameraScan = 3,
        
        MobileBarcodeScan = 4,
        
        MobileRfIdScan = 5,
        
        Picked = 6,
        
        Reinstatement = 7,
        
        Retirement = 8,
        
        Transfer = 9,
        
        WorkOrder = 10,
        
        IngicsGatewayScan = 11,
        
        GpsTracker = 12,
        
        MobileWirelessScan = 13,
        
        DigitalMattersScan = 14,
    }

    /// <summary>
    /// Each blocking member sits directly above its Async twin. Adding an operation here means
    /// adding both forms, or every implementing class stops compiling.
    /// </summary>
    public interface ITrackingService
    {
        System.Collections.Generic.List<ItemTrackingHistoryView> GetItemScanHistory(Principal p, System.Guid itemId, double minLocationDiffMeters, bool scansOnly);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<ItemTrackingHistoryView>> GetItemScanHistoryAsync(Principal p, System.Guid itemId, double minLocationDiffMeters, bool scansOnly);
        
        /// <summary>
        /// The Principal defaults to null here but not on GetLinkedTagsByOrgAsync, so
        /// GetLinkedTagsByOrg() compiles with no argument while the async form needs one. Defaults
        /// come from the static type at the call site, so a call through this interface gets null
        /// whatever default an implementing class declares.
        /// </summary>
        System.Collections.Generic.List<BleTagDto> GetLinkedTagsByOrg(Principal p = null);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<BleTagDto>> GetLinkedTagsByOrgAsync(Principal p);
        
        BleTagDto GetBleTagByItem(Principal p, System.Guid itemId);
        
        System.Threading.Tasks.Task<BleTagDto> GetBleTagByItemAsync(Principal p, System.Guid itemId);
        
        BleTagDto GetBleTag(Principal p, System.Guid tagId);
        
        System.Threading.Tasks.Task<BleTagDto> GetBleTagAsync(Principal p, System.Guid tagId);
        
        BleTagDto GetBleTagByUniqueId(Principal principal, string uniqueId);
        
        System.Threading.Tasks.Task<BleTagDto> GetBleTagByUniqueIdAsync(Principal principal, string uniqueId);
        
        /// <summary>
        /// Unlike the other tag lookups, this pair takes no Principal, so any scoping of the result
        /// cannot come from a caller identity argument.
        /// </summary>
        BleTagDto GetBleTagByMacAddress(string bleTagMacAddress);
        
        System.Threading.Tasks.Task<BleTagDto> GetBleTagByMacAddressAsync(string bleTagMacAddress);
        
        void SaveBleTag(Principal p, BleTagDto tag, bool setItemId);
        
        System.Threading.Tasks.Task SaveBleTagAsync(Principal p, BleTagDto tag, bool setItemId);
        
        void DeleteBleTags(Principal p, System.Collections.Generic.List<System.Guid> bleTagIds);
        
        System.Threading.Tasks.Task DeleteBleTagsAsync(Principal p, System.Collections.Generic.List<System.Guid> bleTagIds);
        
        void RestoreBleTags(Principal p, System.Collections.Generic.List<System.Guid> bleTagIds);
        
        System.Threading.Tasks.Task RestoreBleTagsAsync(Principal p, System.Collections.Generic.List<System.Guid> bleTagIds);
        
        void AddNewBleTags(Principal p, System.Collections.Generic.List<UnmappedBleTagDto> tags);
        
        System.Threading.Tasks.Task AddNewBleTagsAsync(Principal p, System.Collections.Generic.List<UnmappedBleTagDto> tags);
        
        UnmappedBleTagDto GetUnmappedBleTagByMacAddress(Principal p, string macAddress);
        
        System.Threading.Tasks.Task<UnmappedBleTagDto> GetUnmappedBleTagByMacAddressAsync(Principal p, string macAddress);
        
        System.Collections.Generic.List<UnmappedBleTagDto> GetUnmappedBleTagsByOrg(Principal p);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<UnmappedBleTagDto>> GetUnmappedBleTagsByOrgAsync(Principal p);
        
        bool CheckMacAddressExist(Principal principal, System.Guid bleTagId, string macAddress);
        
        System.Threading.Tasks.Task<bool> CheckMacAddressExistAsync(Principal principal, System.Guid bleTagId, string macAddress);
        
        bool IsDeletedMacAddress(Principal principal, string macAddress);
        
        System.Threading.Tasks.Task<bool> IsDeletedMacAddressAsync(Principal principal, string macAddress);
        
        /// <summary>
        /// CheckTagExists and IsTagDeleted take the same arguments as CheckMacAddressExist and
        /// IsDeletedMacAddress plus a byMacAddress flag, with the address parameter renamed
        /// tagIdentifier.
        /// </summary>
        bool CheckTagExists(Principal principal, System.Guid bleTagId, string tagIdentifier, bool byMacAddress);
        
        System.Threading.Tasks.Task<bool> CheckTagExistsAsync(Principal principal, System.Guid bleTagId, string tagIdentifier, bool byMacAddress);
        
        bool IsTagDeleted(Principal principal, string tagIdentifier, bool byMacAddress);
        
        System.Threading.Tasks.Task<bool> IsTagDeletedAsync(Principal principal, string tagIdentifier, bool byMacAddress);
        
        void UpdateBleTagBatteryInfo(Principal p, System.Collections.Generic.List<TagBatteryUpdate> updates);
        
        System.Threading.Tasks.Task UpdateBleTagBatteryInfoAsync(Principal p, System.Collections.Generic.List<TagBatteryUpdate> updates);
        
        /// <summary>
        /// The scan and its TagBatteryUpdate list arrive in one call together with both a Principal
        /// and an orgId string. UpdateBleTagBatteryInfo takes the same update type on its own.
        /// </summary>
        void SaveMobileWirelessScan(Principal p, string orgId, System.Collections.Generic.List<System.Guid> itemIds, System.Guid scannedAt, System.DateTimeOffset scannedOn, System.Collections.Generic.List<TagBatteryUpdate> updates);
        
        System.Threading.Tasks.Task SaveMobileWirelessScanAsync(Principal p, string orgId, System.Collections.Generic.List<System.Guid> itemIds, System.Guid scannedAt, System.DateTimeOffset scannedOn, System.Collections.Generic.List<TagBatteryUpdate> updates);
        
        /// <summary>
        /// The scan carries full BleTagDto objects rather than item ids, and scannedOn is a
        /// DateTimeOffset, so the clock offset travels with the time.
        /// </summary>
        void SaveMobileLocationScan(Principal p, string orgId, System.Guid scannedAt, System.DateTimeOffset scannedOn, System.Collections.Generic.List<BleTagDto> scannedTags);
        
        System.Threading.Tasks.Task SaveMobileLocationScanAsync(Principal p, string orgId, System.Guid scannedAt, System.DateTimeOffset scannedOn, System.Collections.Generic.List<BleTagDto> scannedTags);
        
        /// <summary>
        /// Scan types are plain strings here, unlike GetUserScanHistory below, which takes
        /// TrackingSourceType values, so this filter is not checked against the enum's names at
        /// compile time.
        /// </summary>
        System.Collections.Generic.List<ItemTrackingHistory> GetAllItemScanHistoryByUserAndScanType(Principal p, System.Collections.Generic.List<string> scanTypes);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<ItemTrackingHistory>> GetAllItemScanHistoryByUserAndScanTypeAsync(Principal p, System.Collections.Generic.List<string> scanTypes);
        
        System.Collections.Generic.List<ItemTrackingHistory> GetUserScanHistory(Principal p, System.Collections.Generic.List<TrackingSourceType> trackingSources);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<ItemTrackingHistory>> GetUserScanHistoryAsync(Principal p, System.Collections.Generic.List<TrackingSourceType> trackingSources);
        
        System.Collections.Generic.List<System.Guid> GetAllWirelessTagItemIDs(Principal p);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<System.Guid>> GetAllWirelessTagItemIDsAsync(Principal p);
        
        System.Collections.Generic.List<TagModelDto> GetKnownTormeTo(Principal p);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TagModelDto>> GetKnownTormeToAsync(Principal p);
    }
}
