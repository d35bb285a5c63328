/*
 * Implements IThemeService by fetching a Theme through the ApiClientBase send helpers, sending the
 * principal and license source under their parameter names. The synchronous and asynchronous Get
 * share the operation name Get.
 */
using System.Threading.Tasks;
using GARMEVIO.Users.Client;
using GARMEVIO.Users.Contracts;
using GARMEVIO.Users.Contracts.Enums;
using GARMEVIO.Worker.Core.Helpers;

namespace GARMEVIO.CoreApi.Client
{
    /// <inheritdoc />
    /// <summary>
    /// Remote Client to Api CoreApi to ThemeService
    /// </summary>
    public class ThemeServiceRemote
        : ApiClientBase, IThemeService
    {
        /// <inheritdoc />
        /// <param name="apiUrl">api connection string</param>
        public ThemeServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) 
            : base(apiUrl, authToken) => ServiceName = nameof(ThemeService);

        /// <inheritdoc />
        public Theme Get(Principal principal, LicenseSources licenseSource)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(principal), principal);
            this.AppendContent(content, nameof(licenseSource), licenseSource);

            // nameof( Get) yields plain Get; the space inside the parentheses has no effect on the
            // name.
            var methodName = nameof( Get);
            return SendRequest<Theme>(methodName, content);
        }

        /// <inheritdoc />
        public async Task<Theme> GetAsync(Principal principal, LicenseSources licenseSource)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(principal), principal);
            this.AppendContent(content, nameof(licenseSource), licenseSource);

            var methodName = nameof(Get);
            // The await returns the same Theme type as the synchronous call, under the same
            // operation name.
            return await SendRequestAsync<Theme>(methodName, content);
        }
    }
}
