/*
 * Declares BLE tag and gateway management for an organization: listing tags and gateways, saving
 * and deleting gateways, and checking GPS availability per item. Every method takes a Principal
 * and has an async twin.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.Tracking.Contracts
{
    public interface IBleGatewayService
    {
        List<BleTagView> GetAllTagsByOrgId(Principal p, bool incDeleted);
        Task<List<BleTagView>> GetAllTagsByOrgIdAsync(Principal p, bool incDeleted);
        /// <summary>
        /// Returns the tags for one item, while GetAllTagsByOrgId lists tags across the
        /// organization.
        /// </summary>
        List<ToolInfoBleTag> GetBleTags(Principal p, Guid itemId);
        Task<List<ToolInfoBleTag>> GetBleTagsAsync(Principal p, Guid itemId);
        List<BleGatewayDto> GetAllGatewaysByOrg(Principal p);
        Task<List<BleGatewayDto>> GetAllGatewaysByOrgAsync(Principal p);
        void SaveBleGateway(Principal p, BleGatewayUpdateDto bleGateway);
        Task SaveBleGatewayAsync(Principal p, BleGatewayUpdateDto bleGateway);
        /// <summary>
        /// Deletes take a list of whole BleGatewayDto objects, while saves take a single
        /// BleGatewayUpdateDto.
        /// </summary>
        void DeleteBleGateways(Principal p, List<BleGatewayDto> bleGateways);
        Task DeleteBleGatewaysAsync(Principal p, List<BleGatewayDto> bleGateways);
        bool IsGpsAvailable(Principal p, Guid itemId);
        Task<bool> IsGpsAvailableAsync(Principal p, Guid itemId);
        List<GatewayModelDto> GetKnownGateways(Principal p);
        Task<List<GatewayModelDto>> GetKnownGatewaysAsync(Principal p);
    }
}
