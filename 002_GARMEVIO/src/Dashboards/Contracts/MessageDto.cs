/*
 * Dashboard messages. MessageSummaryDto carries a sequence of free-form MessageViewDto items and
 * four boolean flags. MessageViewDto is one message with its org, text, creation time and the
 * record it refers to, given by id, type id, type name and table name.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Dashboards.Contracts;

public class MessageSummaryDto
{
    /// <summary>
    /// FreeformMessages is an IEnumerable, so it may hold a deferred sequence that is evaluated
    /// again on each enumeration.
    /// </summary>
    public IEnumerable<MessageViewDto> FreeformMessages { get; set; } = null!;
    public bool AreLowLevel { get; set; }
    public bool AreItemsPastReturnDate { get; set; }
    public bool AreOpenWorkOrders { get; set; }
    public bool AreDecomissionLocations { get; set; }
}

public class MessageViewDto
{
    public Guid MessageId { get; set; }
    public string OrgId { get; set; } = null!;
    public string Message { get; set; } = null!;
    public DateTime CreatedOn { get; set; }
    public Guid RecordId { get; set; }
    public byte? MessageTypeId { get; set; }
    public byte RecordTypeId { get; set; }
    public string RecordType { get; set; } = null!;
    public string TableName { get; set; } = null!;
}
