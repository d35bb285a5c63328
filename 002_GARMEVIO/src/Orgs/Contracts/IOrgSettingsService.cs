/*
 * Reads and writes an organisation's settings and company logo for a principal. Settings come as
 * OrgSettingDto, a display form as OrgSettingsViewDto, and the logo as raw bytes or as a Uri for a
 * requested size. Each call has a blocking and a Task-returning form.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Orgs.Contracts
{
    public interface IOrgSettingsService
    {
        void SaveOrgSettings(Principal p, OrgSettingDto orgSettings);
        Task SaveOrgSettingsAsync(Principal p, OrgSettingDto orgSettings);
        OrgSettingDto GetOrgSettings(Principal p);
        /// <summary>
        /// Only the async form defaults the principal to null, so GetOrgSettingsAsync() compiles
        /// with no argument while GetOrgSettings needs one.
        /// </summary>
        Task<OrgSettingDto> GetOrgSettingsAsync(Principal p = null);

        void SaveCompanyLogo(Principal p, byte[] image);
        Task SaveCompanyLogoAsync(Principal p, byte[] image);
        byte[] GetCompanyLogo(Principal p);
        Task<byte[]> GetCompanyLogoAsync(Principal p);
        /// <summary>
        /// width and height are uint, so negative sizes cannot be passed; zero still can.
        /// </summary>
        Uri GetCompanyLogoUri(Principal p, uint width, uint height);
        Task<Uri> GetCompanyLogoUriAsync(Principal p, uint width, uint height);
        OrgSettingsViewDto GetOrgSettingsView(Principal p);
        Task<OrgSettingsViewDto> GetOrgSettingsViewAsync(Principal p);
    }
}
