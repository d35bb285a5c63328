// Stand-in for Rg.Plugins.Popup (not served here): popup pages pushed onto and popped off the modal navigation
// of the app's MainPage, as the Receiving pages and MainActivity call them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        /// <summary>Takes the activity the popups belong to; the Forms popups only need the app's MainPage.</summary>
        public static void Init(object context)
        {
        }

        /// <summary>
        /// The back key closes the top popup (unless the page handles it itself); with no popup open
        /// the handler runs. Returns true when a popup took the key.
        /// </summary>
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup == null)
            {
                backPressedHandler?.Invoke();
                return false;
            }

            if (!popup.SendBackButtonPressed())
                PopupNavigation.Instance.PopAsync();
            return true;
        }
    }
}

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        public bool CloseWhenBackgroundIsClicked
        {
            get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
            set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
        }
    }
}

namespace Rg.Plugins.Popup.Services
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
        Task PopAllAsync(bool animate = true);
    }

    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new FormsPopupNavigation();

        private sealed class FormsPopupNavigation : IPopupNavigation
        {
            private readonly List<PopupPage> _stack = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack => _stack.ToList();

            public async Task PushAsync(PopupPage page, bool animate = true)
            {
                _stack.Add(page);
                await Application.Current.MainPage.Navigation.PushModalAsync(page, animate);
            }

            public async Task PopAsync(bool animate = true)
            {
                var page = _stack.LastOrDefault();
                if (page == null)
                    throw new InvalidOperationException("No popup page is open.");

                _stack.Remove(page);
                var navigation = Application.Current.MainPage.Navigation;
                if (navigation.ModalStack.LastOrDefault() == page)
                    await navigation.PopModalAsync(animate);
            }

            public async Task PopAllAsync(bool animate = true)
            {
                while (_stack.Count > 0)
                    await PopAsync(animate);
            }
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    // Only the namespace is named by callers (a using with nothing used from it).
    internal static class NamespaceMarker { }
}
