// Stand-in for Plugin.Connectivity (not served here), as DeviceDataService_Droid calls it: the host is on a network.
namespace Plugin.Connectivity
{
    public interface IConnectivity
    {
        bool IsConnected { get; }
    }

    public static class CrossConnectivity
    {
        public static IConnectivity Current { get; } = new Connected();

        private sealed class Connected : IConnectivity
        {
            public bool IsConnected => true;
        }
    }
}
