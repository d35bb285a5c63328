namespace GARMEVIO.Users.Contracts
{
    /// <summary>
    /// Contract type that IUserPermissionsService passes.
    /// </summary>
    public class RoleDto
    {
    }
}
