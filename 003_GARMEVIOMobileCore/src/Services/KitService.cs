/*
 * Looks up the contents of a kit for the current organisation by calling the remote kits service.
 */
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Stock.Contracts;
using XLabs.Ioc;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace GARMEVIO.Mobile.Core.Services
{ 
    public class KitService : BaseService
    {
        private IDataRepository _dataRepository;
        private IKitsService _kitsService;

        /// <summary>
        /// Both dependencies are resolved once, here. The repository comes from the XLabs container
        /// and the kits service from the core API.
        /// </summary>
        public KitService()
        {
            _dataRepository = Resolver.Resolve<IDataRepository>();
            _kitsService = AppInfo.CoreApiService.Resolve<IKitsService>();
        }

        public async Task<List<BrowserView>> GetKitContents(Guid kitId)
        {
            // The organisation id is read from the locally stored settings on every call.
            var orgId = _dataRepository.GetSettings().OrgId;

            var result = await _kitsService.GetKitContentsAsync(orgId, kitId);

            if (result != null)
                return result;

            return null;
        }

    }
}
