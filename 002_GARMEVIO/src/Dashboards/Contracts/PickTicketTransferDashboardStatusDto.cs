/*
 * One status bucket for the dashboard: a status name and its count.
 */
namespace GARMEVIO.Dashboards.Contracts;

public class PickTicketTransferDashboardStatusDto
{
    public int StatusCount { get; set; }
    public string StatusName { get; set; } = null!;
}
