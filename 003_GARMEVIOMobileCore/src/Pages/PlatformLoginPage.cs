/*
 * Hosts a web view, declared in the page's markup, that reports a successful platform login. The
 * page forwards the reported field data string, together with itself, to a view model that was
 * built with the page's navigation.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using GARMEVIO.Mobile.Core.ViewModels;
using XLabs.Ioc;
using GARMEVIO.Mobile.Core.Interfaces;
using Acr.UserDialogs;

namespace GARMEVIO.Mobile.Core.Pages
{
    public partial class PlatformLoginPage : ContentPage
    {
        #region ViewModel
        private PlatformLoginViewModel ViewModel
        {
            get
            {
                return BindingContext as PlatformLoginViewModel;
            }
        }
        #endregion

        public PlatformLoginPage()
        {
            InitializeComponent();

            BindingContext = new PlatformLoginViewModel(Navigation);
        }

        async Task LoginSuccessCallback(string fieldDictionary)
        {
            await ViewModel.LoginSuccessCallback(this, fieldDictionary);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Registration runs on every appearance rather than once in the constructor, so the
            // callback is attached again each time the page is shown.
            platformLoginWebView.RegisterLoginSuccessCallback(LoginSuccessCallback);
        }
    }
}
