/*
 * Flattened read model for a count line: it repeats every CountLine field from Id through Note,
 * and adds display strings for the counted item, its bin and location, the counter, the ticket
 * number and the status. The key travels as an InventoryKeyDto.
 */
using System;
using GARMEVIO.Stock.Contracts;

namespace GARMEVIO.Count.Contracts;

public class CountLineViewDto
{
    /// <summary>
    /// The key and the non-nullable strings start as null! only to satisfy nullable analysis, so
    /// they stay null until a mapper or deserializer fills them.
    /// </summary>
    public InventoryKeyDto Key { get; set; } = null!;
    public string Category { get; set; } = null!;
    public string ItemNumber { get; set; } = null!;
    public string ItemDescription { get; set; } = null!;
    public string ItemType { get; set; } = null!;
    public string Manufacturer { get; set; } = null!;
    public string Model { get; set; } = null!;
    public string Bin { get; set; } = null!;
    /// <summary>
    /// CountedBy is display text kept beside CountedById; the two are set separately, and nothing
    /// here keeps them in step.
    /// </summary>
    public string CountedBy { get; set; } = null!;
    public string Assignment { get; set; } = null!;
    public string Owner { get; set; } = null!;
    public string KitNumber { get; set; } = null!;
    public string Status { get; set; } = null!;
    public string OrgId { get; set; } = null!;
    public Guid ProductId { get; set; }
    public string Barcode { get; set; } = null!;
    public string? ImageName { get; set; }
    public string ItemStatus { get; set; } = null!;
    public string TicketNumber { get; set; } = null!;
    public string CountLocation { get; set; } = null!;
    public Guid Id { get; set; }
    public Guid CountTicketId { get; set; }
    public Guid InventoryKeyId { get; set; }
    public int Count { get; set; }
    public DateTime CountedOn { get; set; }
    public Guid CountedById { get; set; }
    public string? Note { get; set; }
}
