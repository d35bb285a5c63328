using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Droid;
using Quararel.Xamarin.Controls;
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

        // J2: user name and password; the stand-in licence server grants no licence.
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

        // J2: the platform sign-in page answers with the field data that its web view hands on.
        [Fact]
        public async Task PlatformSignInEndsAtTheLicenceCheck()
        {
            var page = await Ui.Show(() => new PlatformLoginPage());
            await Ui.Page(p => p is PlatformLoginPage);
            string fieldData;
            using (var http = new HttpClient())
            {
                http.DefaultRequestHeaders.Add("Accept", "application/json");
                var answer = await http.PostAsync("http://127.0.0.1:3003/authorize?source_id=7",
                    new FormUrlEncodedContent(new Dictionary<string, string> { { "username", "demo" }, { "password", "demo123" } }));
                fieldData = await answer.Content.ReadAsStringAsync();
            }
            var webView = Ui.Find<PlatformLoginWebView>(page, "platformLoginWebView") ?? await Ui.Main(() => (PlatformLoginWebView)((ContentPage)page).Content);
            await Ui.Main(() => { _ = webView.InvokeLoginSuccess(fieldData); });

            var dialog = await Ui.Dialog();
            HeadlessPlatform.Answer(dialog.Buttons[0]);
            Assert.Contains("No Licenses Detected", dialog.Title + dialog.Message);
        }

        // J1: a stored session is validated at start and the master page opens with its menu.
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
