/*
 * Makes the Acr.UserDialogs implementation show a prompt fragment subclass and keeps the last
 * fragment shown, so its text field can be read or written after the prompt opens. GetText and
 * SetText go through that kept fragment, which finds the field by id, then through the dialog's
 * focused view, then by the same id in the host activity.
 */
using System;
using Acr.UserDialogs;
using Acr.UserDialogs.Fragments;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using TextView = Android.Widget.TextView;

namespace GARMEVIO.Mobile.Droid.Platform
{
    public class AcrUserDialogsImpl_Droid : UserDialogsImpl
    {
        /// <summary>
        /// Holds only the most recently shown fragment and is assigned in ShowDialog, so text
        /// access needs a prompt to have been shown first.
        /// </summary>
        private AcrPromptAppCompatDialogFragment _dialogFragment;

        public AcrUserDialogsImpl_Droid(Func<Android.App.Activity> getActivity)
            : base(getActivity)
        {
        }

        public string GetText()
        {
            return _dialogFragment.GetText();
        }

        public void SetText(string text)
        {
            _dialogFragment.SetText(text);
        }

        /// <summary>
        /// Every dialog, whatever TFragment and TConfig are, is shown as this prompt fragment, and
        /// the config is cast to PromptConfig, which gives null for other config types. The field
        /// is set before the show is posted to the UI thread, so it already points at the new
        /// fragment before it is visible. Disposing the result dismisses it.
        /// </summary>
        protected override IDisposable ShowDialog<TFragment,TConfig>(AppCompatActivity activity, TConfig config)
        {
            var dialogFragment = new AcrPromptAppCompatDialogFragment();
            _dialogFragment = dialogFragment;
            activity.RunOnUiThread(() =>
            {
                dialogFragment.Config = config as PromptConfig;
                dialogFragment.Show(activity.SupportFragmentManager, FragmentTag);
            });

            return new DisposableAction(() => dialogFragment.Dismiss());
        }

        private class AcrPromptAppCompatDialogFragment : PromptAppCompatDialogFragment
        {
            public string GetText()
            {
                var textView = GetTextView();
                return textView.Text;
            }

            public void SetText(string text)
            {
                var textView = GetTextView();
                textView.Text = text;
            }

            private TextView GetTextView()
            {
                // Looks up the view with id int.MaxValue first. If there is none, it falls back to
                // the dialog's focused view when that is a TextView, and then to the same id in
                // the activity.
                const int editTextResourceId=int.MaxValue;

                var textView = Dialog.FindViewById<TextView>(editTextResourceId);

                if (textView == null)
                {
                    textView = Dialog.CurrentFocus as TextView;

                    if (textView == null)
                    {
                        textView = Activity.FindViewById<TextView>(editTextResourceId);
                    }
                }

                return textView;
            }
        }
    }
}
