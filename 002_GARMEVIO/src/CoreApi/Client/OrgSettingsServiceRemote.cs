/*
 * Implements IOrgSettingsService through the inherited request helpers. Each method appends its
 * arguments under their parameter names and sends them with the method's own name. Organisation
 * settings travel as an OrgSettingDto in both directions, and the company logo is saved and read
 * as raw bytes. The logo can also be fetched as a Uri for a requested width and height, and a
 * separate OrgSettingsViewDto can be read. Every operation has a synchronous and an awaited form
 * sending the same method-name string, and the class keeps no state between calls beyond
 * ServiceName.
 */
using System;
using System.Threading.Tasks;

using Newtonsoft.Json;

using GARMEVIO.Orgs.Contracts;
using GARMEVIO.Users.Client;


namespace GARMEVIO.CoreApi.Client
{
    public class OrgSettingsServiceRemote: ApiClientBase, IOrgSettingsService
    {
        // General structure of the remote clients:
        // 
        // Get the contents of the API call into a dictionary.
        // Append parameters to the content with parameter name as the key and the paramter as the value.
        // Send the request with the contents and return the result.

        public OrgSettingsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // This is assigned once, after the base constructor has returned.
            ServiceName = "OrgSettingsService";
        }

        #region IOrgSettingsService

        //----------------------------------------------------------------------
        public void SaveOrgSettings(Principal p, OrgSettingDto orgSettings)
        {
            var methodName = nameof(SaveOrgSettings);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            // The settings object is sent as one value under "orgSettings"; GetOrgSettings reads
            // back the same OrgSettingDto type.
            AppendContent(contents, nameof(orgSettings), orgSettings);

            SendRequest(methodName, contents);
        }

        //----------------------------------------------------------------------
        public async Task SaveOrgSettingsAsync(Principal p, OrgSettingDto orgSettings)
        {
            // The synchronous method's name is used, so both variants send "SaveOrgSettings".
            var methodName = nameof(SaveOrgSettings);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(orgSettings), orgSettings);

            await SendRequestAsync(methodName, contents);
        }

        //----------------------------------------------------------------------
        public OrgSettingDto GetOrgSettings(Principal p)
        {
            var methodName = nameof(GetOrgSettings);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);

            // Only the principal is sent, and the reply is read as an OrgSettingDto.
            var result = SendRequest<OrgSettingDto>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<OrgSettingDto> GetOrgSettingsAsync(Principal p)
        {
            // The synchronous method's name is used, so both variants send "GetOrgSettings".
            var methodName = nameof(GetOrgSettings);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);

            var result = await SendRequestAsync<OrgSettingDto>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public void SaveCompanyLogo(Principal p, byte[] image)
        {
            var methodName = nameof(SaveCompanyLogo);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            // The image is appended as a byte array under "image". There is no size or format
            // check here, so an empty or null array is passed as given.
            AppendContent(contents, nameof(image), image);

            SendRequest(methodName, contents);
        }

        //----------------------------------------------------------------------
        public async Task SaveCompanyLogoAsync(Principal p, byte[] image)
        {
            // The synchronous method's name is used, so both variants send "SaveCompanyLogo".
            var methodName = nameof(SaveCompanyLogo);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(image), image);

            await SendRequestAsync(methodName, contents);
        }

        //----------------------------------------------------------------------
        public byte[] GetCompanyLogo(Principal p)
        {
            var methodName = nameof(GetCompanyLogo);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);

            // The reply is read back as byte[], the same type that SaveCompanyLogo sends.
            var result = SendRequest<byte[]>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<byte[]> GetCompanyLogoAsync(Principal p)
        {
            // The synchronous method's name is used, so both variants send "GetCompanyLogo".
            var methodName = nameof(GetCompanyLogo);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);

            var result = await SendRequestAsync<byte[]>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public Uri GetCompanyLogoUri(Principal p, uint width, uint height)
        {
            var methodName = nameof(GetCompanyLogoUri);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            // width and height are uint, so negative sizes cannot be passed, but zero is still
            // allowed and is sent unchanged.
            AppendContent(contents, nameof(width), width);
            AppendContent(contents, nameof(height), height);

            // The reply is read as a Uri, unlike GetCompanyLogo, which reads the image bytes
            // themselves.
            var result = SendRequest<Uri>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<Uri> GetCompanyLogoUriAsync(Principal p, uint width, uint height)
        {
            // The same three keys, "p", "width" and "height", are sent as in the synchronous
            // variant.
            var methodName = nameof(GetCompanyLogoUri);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(width), width);
            AppendContent(contents, nameof(height), height);

            var result = await SendRequestAsync<Uri>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public OrgSettingsViewDto GetOrgSettingsView(Principal p)
        {
            var methodName = nameof(GetOrgSettingsView);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);

            // The reply is read as an OrgSettingsViewDto, which is a different type from the
            // OrgSettingDto that GetOrgSettings returns.
            var result = SendRequest<OrgSettingsViewDto>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<OrgSettingsViewDto> GetOrgSettingsViewAsync(Principal p)
        {
            // The synchronous method's name is used, so both variants send "GetOrgSettingsView".
            var methodName = nameof(GetOrgSettingsView);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);

            var result = await SendRequestAsync<OrgSettingsViewDto>(methodName, contents);
            return result;
        }

        #endregion
    }
}
