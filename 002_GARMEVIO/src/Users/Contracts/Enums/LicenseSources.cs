/*
 * Restricts Source to ten of its members. Each member takes its Source value, so casting either
 * way keeps the number: FieldApps and Source.FieldApp are both 7.
 */
#region System
#endregion

namespace GARMEVIO.Users.Contracts.Enums
{
    public enum LicenseSources
    {
        Desktop = Source.Desktop,
        API = Source.API,
        FieldApps = Source.FieldApp,
        ConnectedMobile = Source.ConnectedMobile,
        Warehouse = Source.Warehouse,
        ApiPublic = Source.ApiPublic,
        Cloud = Source.Cloud,
        ApiOData = Source.ApiOData,
        LoginService = Source.LoginService,
        Partner = Source.Partner
    }
}
