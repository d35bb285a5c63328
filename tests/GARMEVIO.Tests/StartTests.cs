using GARMEVIO.Mobile.Core.Pages;
using Xunit;

namespace GARMEVIO.Tests
{
    [Collection("app")]
    public class StartTests
    {
        private readonly AppFixture _app;

        public StartTests(AppFixture app) { _app = app; }

        // With no stored session the app goes from the launch screen to the platform login (SDK above 23).
        [Fact]
        public void WithNoStoredSessionTheLoginPageShows()
        {
            Assert.IsType<PlatformLoginPage>(_app.FirstPage);
        }
    }
}
