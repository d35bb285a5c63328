namespace GARMEVIO.CustomFields.Contracts
{
    /// <summary>
    /// Contract type that CustomFieldsService passes.
    /// </summary>
    public class CustomFieldDefinitionDto
    {
    }
}
