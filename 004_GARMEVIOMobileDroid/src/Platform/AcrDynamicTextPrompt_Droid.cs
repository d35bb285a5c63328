/*
 * Shows an Acr.UserDialogs prompt whose text can be read or replaced while it is open, by handing
 * every call to an AcrUserDialogsImpl_Droid built around the given activity. SetText is posted to
 * the activity's UI thread, while GetText runs on the calling thread.
 */
using System.Threading.Tasks;
using Acr.UserDialogs;
using Android.App;
using GARMEVIO.Mobile.Core.Interfaces;

namespace GARMEVIO.Mobile.Droid.Platform
{
    public class AcrDynamicTextPrompt_Droid : IDynamicTextPrompt
    {
        private readonly Activity _activity;
        private readonly AcrUserDialogsImpl_Droid _impl;

        public AcrDynamicTextPrompt_Droid(Activity activity)
        {
            _activity = activity;
            _impl = new AcrUserDialogsImpl_Droid(() => _activity);
        }


        public Task<PromptResult> PromptAsync(PromptConfig config)
        {
            return _impl.PromptAsync(config);
        }

        public string GetText()
        {
            return _impl.GetText();
        }

        public void SetText(string text)
        {
            _activity.RunOnUiThread(() => _impl.SetText(text));
        }
    }
}
