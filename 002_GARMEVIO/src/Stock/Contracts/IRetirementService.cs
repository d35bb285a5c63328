/*
 * Declares how tool retire jobs are started from lists of RetireRequestDto and how transfer lines
 * are fetched for retirement, each with an async twin.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    public interface IRetirementService
    {
        /// <summary>
        /// The result is a nullable Guid, so callers must handle null; retireOn is required while
        /// localTime is optional.
        /// </summary>
        Guid? BeginRetireToolsJob(Principal p, List<RetireRequestDto> retireTools, DateTime retireOn, DateTime? localTime, RetirementHeaderDto retirementHeader);
        Task<Guid?> BeginRetireToolsJobAsync(Principal p, List<RetireRequestDto> retireTools, DateTime retireOn, DateTime? localTime, RetirementHeaderDto retirementHeader);
        /// <summary>
        /// Takes both a Guid retiredBy and an optional Guid? retiredById, and reports its outcome
        /// as a bool rather than an id.
        /// </summary>
        bool BeginRetireTools(string orgId, Guid retiredBy, List<RetireRequestDto> retireTools, Guid? retiredById, DateTime? localTime);
        Task<bool> BeginRetireToolsAsync(string orgId, Guid retiredBy, List<RetireRequestDto> retireTools, Guid? retiredById, DateTime? localTime);
        List<LineDto> GetTransferLinesForRetirement(Principal principal, Guid[] transferLineIds);
        Task<List<LineDto>> GetTransferLinesForRetirementAsync(Principal principal, Guid[] transferLineIds);
    }
}
