/*
 * One stored custom field value, linking a field definition to the parent record it belongs to;
 * FieldValue is free text and may be null.
 */
using System;

namespace GARMEVIO.CustomFields.Contracts;

public class CustomFieldDto
{
    public Guid CustomFieldId { get; set; }
    public Guid CustomFieldDefinitionId { get; set; }
    public Guid ParentId { get; set; }
    public string? FieldValue { get; set; }
}
