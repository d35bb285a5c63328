/*
 * TotalSummaries is set apart from Results, so it can differ from Results.Count, and Results may
 * be null.
 */
using System.Collections.Generic;

namespace GARMEVIO.Count.Contracts;

public class CountTicketSummaryResultSet
{
    public int TotalSummaries { get; set; }
    public List<CountTicketSummaryViewDto>? Results { get; set; }
}
