namespace GARMEVIO.Lists.Contracts
{
    /// <summary>
    /// Contract type that IEmployeeTypesService passes.
    /// </summary>
    public class EmployeeTypeDto
    {
    }
}
