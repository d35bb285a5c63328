/*
 * Hosts a private Ninject kernel loaded only with ApiClientModule; callers resolve API client
 * types through it and push the current URL and auth token into it.
 */
using System.Collections.Generic;
using Ninject;
using Ninject.Modules;
using GARMEVIO.CoreApi.Client;

namespace GARMEVIO.Mobile.Core.Services
{
    public class CoreApiService
    {
        private readonly IKernel _kernel;

        public CoreApiService()
        {
            var apiModule = new ApiClientModule();
            var modules = new List<INinjectModule> { apiModule };
            // Extension loading is turned off, so the kernel loads only the module listed here.
            var settings = new NinjectSettings { LoadExtensions = false };

            _kernel = new StandardKernel(settings, modules.ToArray());
        }

        /// <summary>
        /// Each setter resolves its service from the kernel and updates it in place.
        /// </summary>
        public void SetApiUrl(string url)
        {
            _kernel.Get<IApiUrl>().UpdateUrl(url);
        }

        public void SetApiToken(string token)
        {
            _kernel.Get<IApiAuthToken>().UpdateAuthToken(token);
        }

        public T Resolve<T>()
        {
            return _kernel.Get<T>();
        }

    }
}
