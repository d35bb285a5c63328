/*
 * Numbers client sources 0 to 14. Integration and Developer share 10, so they compare equal,
 * cannot be separate case labels in one switch, and ToString on 10 may give either name.
 */
namespace GARMEVIO.Users.Contracts
{
    public enum Source
    {
        Desktop = 0,
        Mobile = 1,
        ConnectedMobile = 2,
        M2M = 3,
        API = 4,
        Android = 5,
        Html = 6,
        FieldApp = 7,
        Warehouse = 8,
        ApiPublic = 9,
        Integration = 10,
        Developer = 10,
        Cloud = 11,
        LoginService = 12,
        ApiOData = 13,
        Partner = 14
    }
}
