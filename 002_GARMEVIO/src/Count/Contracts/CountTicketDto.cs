/*
 * Header of a count ticket: organisation, location and stockpoint ids, a number and summary, the
 * status as an id and as optional text, a deleted flag and audit fields.
 */
using System;

namespace GARMEVIO.Count.Contracts;

public class CountTicketDto
{
    public Guid Id { get; set; }
    public string OrgId { get; set; } = null!;
    public Guid LocationId { get; set; }
    public string Location { get; set; } = null!;
    public Guid StockpointId { get; set; }
    public string Summary { get; set; } = null!;
    public string Number { get; set; } = null!;
    public int StatusId { get; set; }
    public string? Status { get; set; }
    public bool Deleted { get; set; }
    public DateTime CreatedOn { get; set; }
    public Guid? CreatedById { get; set; }
    public string CreatedBy { get; set; } = null!;
    public DateTime ModifiedOn { get; set; }
    public Guid? ModifiedById { get; set; }
    public string ModifiedBy { get; set; } = null!;
    /// <summary>
    /// ClosedOn is a non-nullable DateTime, so an unclosed ticket still carries a value,
    /// DateTime.MinValue by default.
    /// </summary>
    public DateTime ClosedOn { get; set; }
}
