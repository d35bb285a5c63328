/*
 * Lookup row pairing an integer table id with its description text.
 */
namespace GARMEVIO.CustomFields.Contracts;

public class CustomFieldTableDto
{
    public int CustomFieldTableId { get; set; }
    public string Description { get; set; } = null!;
}
