// Stand-in for Android launching the app: creates 004's MainActivity, runs OnCreate, OnStart and
// OnResume as Android would, waits for the start-up screens to settle and describes the page shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Stubs.AndroidHost
{
    public static class Launcher
    {
        /// <summary>Launches MainActivity and waits until the page shown is no longer the launch screen.</summary>
        public static async Task<Page> Launch(TimeSpan timeout)
        {
            if (Environment.GetEnvironmentVariable("GARMEVIO_DEV_URL") == null)
                Environment.SetEnvironmentVariable("GARMEVIO_DEV_URL", "http://127.0.0.1");
            await HeadlessPlatform.Launch<MainActivity>();
            return await WaitForPage(p => p.GetType().Name != "AppLaunchPage", timeout);
        }

        /// <summary>Waits until the page the user sees fits, and its busy indicator is off.</summary>
        public static async Task<Page> WaitForPage(Func<Page, bool> fits, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (true)
            {
                var page = await HeadlessPlatform.InvokeOnMainThread(() => HeadlessPlatform.CurrentPage);
                if (page != null && fits(page) && !page.IsBusy)
                    return page;
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("Page shown: " + (page == null ? "none" : Describe(page)));
                await Task.Delay(50);
            }
        }

        /// <summary>The page's type, title and the texts on it, one per line.</summary>
        public static string Describe(Page page)
        {
            var lines = new List<string> { page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? "" : ": " + page.Title) };
            lines.AddRange(Texts(page).Where(t => !string.IsNullOrWhiteSpace(t)).Select(t => "  " + t));
            return string.Join(Environment.NewLine, lines);
        }

        public static IEnumerable<string> Texts(Element element)
        {
            switch (element)
            {
                case Label label: yield return label.Text; break;
                case Button button: yield return "[" + button.Text + "]"; break;
                case Entry entry: yield return "<" + (entry.Text ?? entry.Placeholder) + ">"; break;
                case WebView webView: yield return "web: " + (webView.Source as UrlWebViewSource)?.Url; break;
                case TextCell cell: yield return cell.Text; break;
            }
            if (element is Page page)
                foreach (var item in page.ToolbarItems)
                    yield return "(" + item.Text + ")";
            foreach (var child in ((IElementController)element).LogicalChildren)
                foreach (var text in Texts(child))
                    yield return text;
        }
    }

    public static class Program
    {
        public static async Task<int> Main()
        {
            var page = await Launcher.Launch(TimeSpan.FromSeconds(30));
            Console.WriteLine(await HeadlessPlatform.InvokeOnMainThread(() => Launcher.Describe(page)));
            return 0;
        }
    }
}
