/*
 * Declares message reads for a Principal: a list of MessageViewDto or one MessageSummaryDto, each
 * with a blocking form and a Task-returning twin.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Dashboards.Contracts
{
    public interface IDashboardsService
    {
        List<MessageViewDto> GetMessages(Principal p);

        Task<List<MessageViewDto>> GetMessagesAsync(Principal p);

        MessageSummaryDto GetMessageSummary(Principal p);

        Task<MessageSummaryDto> GetMessageSummaryAsync(Principal p);
    }
}
