/*
 * One recorded count: the Count quantity for one inventory key on one count ticket, with who
 * counted it and when, and an optional note.
 */
using System;

namespace GARMEVIO.Count.Contracts;

public class CountLine
{
    public Guid Id { get; set; }
    public Guid CountTicketId { get; set; }
    public Guid InventoryKeyId { get; set; }
    public int Count { get; set; }
    public DateTime CountedOn { get; set; }
    public Guid CountedById { get; set; }
    public string? Note { get; set; }
}
