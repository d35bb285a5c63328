/*
 * Lookup row pairing a CustomFieldDataType enum value with its description text.
 */
namespace GARMEVIO.CustomFields.Contracts;

public class CustomFieldDataTypeDto
{
    public CustomFieldDataType CustomFieldDataTypeId { get; set; }
    public string Description { get; set; } = null!;
}
