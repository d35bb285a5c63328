/*
 * Declares a single Theme lookup for a Principal, typed by LicenseSources rather than Source, in
 * blocking and Task forms.
 */
#region Using Statements

using GARMEVIO.Users.Client;
using GARMEVIO.Users.Contracts.Enums;

#region System
using System.Threading.Tasks;
#endregion

#endregion //Using Statements


namespace GARMEVIO.Users.Contracts
{
    public interface IThemeService
    {
        Theme Get(Principal principal, LicenseSources licenseSource);
        Task<Theme> GetAsync(Principal principal, LicenseSources licenseSource);
    }
}
