namespace GARMEVIO.Lists.Contracts
{
    /// <summary>
    /// Contract type that IDepartmentService passes.
    /// </summary>
    public class DepartmentDto
    {
    }
}
