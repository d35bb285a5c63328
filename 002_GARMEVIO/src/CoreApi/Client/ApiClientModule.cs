/*
 * Tells a Ninject kernel which remote client class to build for each service contract that the
 * mobile app asks for. The kernel runs Load when the module is loaded, and injection then resolves
 * the contracts through these bindings.
 */
using Ninject.Modules;
using GARMEVIO.Count.Contracts;
using GARMEVIO.Entities.Contracts;
using GARMEVIO.Numbering.Contracts;
using GARMEVIO.Orgs.Contracts;
using GARMEVIO.Requisitions.Contracts;
using GARMEVIO.Returns.Contracts;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Tracking.Contracts;
using GARMEVIO.Users.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Binds the contracts the mobile app calls to their remote clients. The URL and token are
    /// single shared instances, so updating them reaches every client.
    /// </summary>
    public class ApiClientModule : NinjectModule
    {
        public override void Load()
        {
            // Singleton scope gives one ApiUrl per kernel; without it, each resolve would create a
            // separate instance.
            Bind<IApiUrl>().To<ApiUrl>().InSingletonScope();
            Bind<IApiAuthToken>().To<ApiAuthToken>().InSingletonScope();

            // These bindings set no scope, so Ninject's default transient scope builds a new
            // remote client on every resolve. Binding a contract twice would make a
            // single-instance request ambiguous.
            Bind<IBrowserService>().To<BrowserServiceRemote>();
            Bind<ICountInvService>().To<CountInvServiceRemote>();
            Bind<IEntitiesService>().To<EntitiesServiceRemote>();
            Bind<IItemsService>().To<ItemsServiceRemote>();
            Bind<IKitsService>().To<KitsServiceRemote>();
            Bind<IModelsService>().To<ModelsServiceRemote>();
            Bind<INextNumberService>().To<NextNumberServiceRemote>();
            Bind<IOrgSettingsService>().To<OrgSettingsServiceRemote>();
            Bind<ISessionsService>().To<SessionsServiceRemote>();
            Bind<ITrackingService>().To<TrackingServiceRemote>();
            Bind<IUserPreferencesService>().To<UserPreferencesServiceRemote>();
            Bind<IRequisitionRequestService>().To<RequisitionRequestServiceRemote>();
            Bind<IReturnsService>().To<ReturnsServiceRemote>();
        }
    }
}
