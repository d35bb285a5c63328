using System;
using Acr.UserDialogs;

namespace GARMEVIO.Mobile.Core.Helpers
{
    /// <summary>
    /// Shows the loading dialog while it lives: using (new LoadingIndicator()) { ... }.
    /// </summary>
    public class LoadingIndicator : IDisposable
    {
        public LoadingIndicator()
        {
            UserDialogs.Instance.ShowLoading("");
        }

        public void Dispose()
        {
            UserDialogs.Instance.HideLoading();
        }
    }
}
