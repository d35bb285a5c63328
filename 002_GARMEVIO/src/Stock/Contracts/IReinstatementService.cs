/*
 * Declares how LostFoundReinstatementDto records are reinstated and how their target entities are
 * looked up. Each operation comes as a blocking method and a Task-returning twin with the same
 * parameters. Reinstating and target lookups take a Principal, while the detail lookup takes an
 * org id string.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Entities.Contracts;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    public interface IReinstatementService
    {
        /// <summary>
        /// Takes the whole batch in one call, and the single reinstateDate applies to every entry
        /// in it.
        /// </summary>
        void ReinstateAll(Principal principal, IEnumerable<LostFoundReinstatementDto> lostFoundReinstatementDtos, DateTime reinstateDate);
        Task ReinstateAllAsync(Principal principal, IEnumerable<LostFoundReinstatementDto> lostFoundReinstatementDtos, DateTime reinstateDate);
        EntityDto GetReinstateToEntity(Principal principal, Guid lostFoundId);
        Task<EntityDto> GetReinstateToEntityAsync(Principal principal, Guid lostFoundId);
        LostFoundDetailDto GetLostFoundDetail(string orgId, Guid reinstatementId);
        Task<LostFoundDetailDto> GetLostFoundDetailAsync(string orgId, Guid reinstatementId);
        /// <summary>
        /// This is the batch form of GetReinstateToEntity: it takes a list of ids and returns a
        /// list of EntityDto.
        /// </summary>
        List<EntityDto> GetReinstateToEntities(Principal principal, List<Guid> lostFoundIds);
        Task<List<EntityDto>> GetReinstateToEntitiesAsync(Principal principal, List<Guid> lostFoundIds);
    }
}
