using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Stubs.AndroidHost;
using Stubs.Server;
using Xamarin.Forms;
using Xunit;

namespace GARMEVIO.Tests
{
    /// <summary>
    /// The program as it joins itself: the stand-in server on 127.0.0.1, then the Android
    /// stand-in launching MainActivity (SetIoc, Forms.Init, LoadApplication(new App())) with its
    /// data in a fresh folder. Android runs one app per process, so the tests share this launch.
    /// </summary>
    public sealed class AppFixture : IAsyncLifetime
    {
        public WebApplication Server { get; private set; }
        public Page FirstPage { get; private set; }

        public async Task InitializeAsync()
        {
            var home = Path.Combine(Path.GetTempPath(), "garmevio-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("GARMEVIO_DEV_URL", "http://127.0.0.1");
            Server = StubServer.Start("http://127.0.0.1");
            FirstPage = await Launcher.Launch(TimeSpan.FromSeconds(60));
        }

        public async Task DisposeAsync()
        {
            await Server.StopAsync();
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture> { }
}
