/*
 * Declares one operation, with an async twin, that processes a transfer header and its lines
 * together with an ItemsToRetireDto.
 */
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    public interface ITransferRetirementService
    {
        void Process(Principal p, HeaderDto header, IList<LineViewDto> lines, ItemsToRetireDto itemsToRetire);
        Task ProcessAsync(Principal p, HeaderDto header, IList<LineViewDto> lines, ItemsToRetireDto itemsToRetire);
    }
}
