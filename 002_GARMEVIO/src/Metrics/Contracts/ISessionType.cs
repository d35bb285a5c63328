/*
 * Declares two enums with implicit values, so LogIn is 0 and Integration is 10, and inserting a
 * member shifts each later number.
 */
namespace GARMEVIO.Metrics.Contracts
{
    public enum SessionEventType
    {
        LogIn,
        LogOut,
        IdleLogOut,
        ActivityLogIn
    }

    public enum Source
    {
        Desktop,
        Mobile,
        ConnectedMobile,
        M2M,
        API,
        Android,
        Html,
        FieldApp,
        Warehouse,
        ApiPublic,
        Integration
    }
}
