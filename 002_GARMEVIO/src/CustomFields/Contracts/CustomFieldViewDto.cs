/*
 * Custom field value joined with its definition: the stored value and ids, plus the definition's
 * name, label, optional size, required and inactive flags, and its table and data type as text.
 */
using System;

namespace GARMEVIO.CustomFields.Contracts;

public class CustomFieldViewDto
{
    public Guid CustomFieldId { get; set; }
    public Guid ParentId { get; set; }
    public string? FieldValue { get; set; }
    public Guid CustomFieldDefinitionId { get; set; }
    public string Description { get; set; } = null!;
    public string Name { get; set; } = null!;
    public string Label { get; set; } = null!;
    public int? Size { get; set; }
    public bool IsRequired { get; set; }
    public bool Inactive { get; set; }
    public string Table { get; set; } = null!;
    public string DataType { get; set; } = null!;
}
