/*
 * Declares master subtype maintenance: listing by master id or by org id, saving and deleting
 * lists of subtypes, and deleting by master id. Each operation has blocking and Async forms.
 */
namespace GARMEVIO.Fleet.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IHeavyEquipmentService
    {
        /// <summary>
        /// masterId is nullable, so null is a valid argument. Unlike most members of this contract,
        /// this one takes no Principal.
        /// </summary>
        List<MasterSubTypeDto> GetAllMasterSubTypesByMasterId(System.Nullable<System.Guid> masterId);
        Task<List<MasterSubTypeDto>> GetAllMasterSubTypesByMasterIdAsync(System.Nullable<System.Guid> masterId);

        List<MasterSubTypeDto> GetAllMasterSubTypesByOrgId(string orgId);

        Task<List<MasterSubTypeDto>> GetAllMasterSubTypesByOrgIdAsync(string orgId);

        void SaveMasterSubTypes(GARMEVIO.Users.Client.Principal p, List<MasterSubTypeDto> masterSubTypes);

        Task SaveMasterSubTypesAsync(GARMEVIO.Users.Client.Principal p, List<MasterSubTypeDto> masterSubTypes);

        void DeleteMasterSubTypes(GARMEVIO.Users.Client.Principal p, List<MasterSubTypeDto> masterSubTypes);

        Task DeleteMasterSubTypesAsync(GARMEVIO.Users.Client.Principal p, List<MasterSubTypeDto> masterSubTypes);

        /// <summary>
        /// Takes orgId and masterId directly instead of a Principal, so the caller must supply the
        /// org scope itself.
        /// </summary>
        void DeleteMasterSubTypeByMasterId(string orgId, Guid masterId);

        Task DeleteMasterSubTypeByMasterIdAsync(string orgId, Guid masterId);
    }
}
