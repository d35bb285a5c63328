using System;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Droid;
using Stubs.Server;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace GARMEVIO.Tests
{
    [Collection("app")]
    public class LoginTests
    {
        public LoginTests(AppFixture app) { }

        static async Task<HeadlessDialog> SignIn(string user, string password)
        {
            var page = await Ui.Show(() => new LoginPage());
            await Ui.Type(Ui.Find<Entry>(page, "UserNameEntry"), user);
            await Ui.Tap(Ui.Find<Button>(page, "LogInButton"));
            var passwordEntry = Ui.Find<Entry>(page, "PasswordEntry");
            await Ui.Page(p => passwordEntry.IsVisible);
            await Ui.Type(passwordEntry, password);
            await Ui.Tap(Ui.Find<Button>(page, "LogInButton"));
            return await Ui.Dialog();
        }

        // User name and password; the stand-in licence server grants no licence.
        [Fact]
        public async Task SignInWithUserNameAndPasswordEndsAtTheLicenceCheck()
        {
            var dialog = await SignIn("demo", "demo123");
            HeadlessPlatform.Answer(dialog.Buttons[0]);
            Assert.Contains("No Licenses Detected", dialog.Title + dialog.Message);
        }

        [Fact]
        public async Task AWrongPasswordShowsTheServersMessage()
        {
            var dialog = await SignIn("demo", "wrong");
            HeadlessPlatform.Answer(dialog.Buttons[0]);
            Assert.Contains("The email or password you entered is incorrect.", dialog.Title + dialog.Message);
        }

        // The platform sign-in page, signed in on in its web view, hands its answer to the app
        // through the jsBridge that 004's renderer exposes on the Android web view.
        [Fact]
        public async Task PlatformSignInEndsAtTheLicenceCheck()
        {
            var page = await Ui.Show(() => new PlatformLoginPage());
            await Ui.SignInOnWebPage(page, "demo", "demo123");

            var dialog = await Ui.Dialog();
            HeadlessPlatform.Answer(dialog.Buttons[0]);
            Assert.Contains("No Licenses Detected", dialog.Title + dialog.Message);
        }

        // A user whose org signs in through an identity provider is sent from the user name to
        // its sign-in page, whose answer reaches the app through the jsBridge of the SSO web view.
        [Fact]
        public async Task SingleSignOnEndsAtTheLicenceCheck()
        {
            var page = await Ui.Show(() => new NavPage(new LoginPage()));
            await Ui.Type(Ui.Find<Entry>(page, "UserNameEntry"), "sam");
            await Ui.Tap(Ui.Find<Button>(page, "LogInButton"));
            await Ui.SignInOnWebPage(page, "sam", "sam123");

            var dialog = await Ui.Dialog();
            HeadlessPlatform.Answer(dialog.Buttons[0]);
            Assert.Contains("No Licenses Detected", dialog.Title + dialog.Message);
        }

        // A stored session is validated at start and the master page opens with its menu.
        [Fact]
        public async Task AStoredSessionIsValidatedAndTheMasterPageOpens()
        {
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            await HeadlessPlatform.Launch<MainActivity>();
            await Ui.Page(p => Application.Current.MainPage is MasterPage);
            var master = await Ui.Main(() => (MasterPage)Application.Current.MainPage);
            var titles = await Ui.Main(() => ((GARMEVIO.Mobile.Core.ViewModels.Main.MenuViewModel)master.Master.BindingContext).MenuItems.Select(i => i.Title).ToList());
            Assert.Contains("SETTINGS", titles);
        }
    }
}
