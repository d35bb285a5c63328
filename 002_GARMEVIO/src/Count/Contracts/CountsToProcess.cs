/*
 * Pairs a count ticket with one inventory key and the quantity counted for it.
 */
using System;
using GARMEVIO.Stock.Contracts;

namespace GARMEVIO.Count.Contracts;

public class CountsToProcess
{
    public Guid CountTicketId { get; set; }
    public InventoryKey Key { get; set; } = null!;
    public int Count { get; set; }
}
