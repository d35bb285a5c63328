// Stand-in for Acr.UserDialogs (not served here): prompts, toasts and the loading indicator, shown through Xamarin.Forms.
// A prompt is a small Forms page pushed modally on the app's MainPage and popped when OK or Cancel is tapped;
// a toast is recorded (and dropped after its duration); loading sets IsBusy on the page in view.
// UserDialogsImpl (built on an Android activity and dialog fragments) is left to the Android stand-in, which can derive
// from FormsUserDialogs; UserDialogs.Instance is settable.
using System;
using System.Collections.Generic;
using Color = System.Drawing.Color;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    /// <summary>
    /// Only four of Acr's input types are declared; Acr also has others, such as Password, Phone
    /// and Url, which a caller here cannot name.
    /// </summary>
    public enum InputType
    {
        Default,
        Email,
        Number,
        DecimalNumber
    }

    /// <summary>
    /// Acr also has the Clear, Gradient and None mask types; only Black is declared here.
    /// </summary>
    public enum MaskType
    {
        Black
    }

    public class PromptTextChangedArgs
    {
        public PromptTextChangedArgs(string value)
        {
            Value = value;
        }

        public string Value { get; set; }
    }

    public class PromptConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Text { get; set; }
        public string Placeholder { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
        public bool IsCancellable { get; set; }
        public int? MaxLength { get; set; }
        public InputType InputType { get; set; } = InputType.Default;
        public Action<PromptTextChangedArgs> OnTextChanged { get; set; }

        public PromptConfig SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public PromptConfig SetText(string text)
        {
            Text = text;
            return this;
        }

        public PromptConfig SetPlaceholder(string placeholder)
        {
            Placeholder = placeholder;
            return this;
        }
    }

    public class PromptResult
    {
        public PromptResult(bool ok, string text)
        {
            Ok = ok;
            Text = text;
        }

        public bool Ok { get; }
        public string Text { get; }
    }

    public class ToastAction
    {
        public string Text { get; set; }
        public Color? TextColor { get; set; }
        public Action Action { get; set; }
    }

    public class ToastConfig
    {
        public ToastConfig(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
        public Color? MessageTextColor { get; set; }
        public Color? BackgroundColor { get; set; }
        public TimeSpan Duration { get; set; } = TimeSpan.FromSeconds(2.5);
        public ToastAction Action { get; set; }
    }

    /// <summary>Runs an action once, on Dispose.</summary>
    public class DisposableAction : IDisposable
    {
        private Action _action;

        public DisposableAction(Action action)
        {
            _action = action;
        }

        public void Dispose()
        {
            var action = _action;
            _action = null;
            action?.Invoke();
        }
    }

    /// <summary>
    /// Only prompts, toasts and loading are declared; Acr's IUserDialogs also has alerts,
    /// confirmations, action sheets, date and time prompts and progress dialogs.
    /// </summary>
    public interface IUserDialogs
    {
        Task<PromptResult> PromptAsync(PromptConfig config);
        Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default);
        IDisposable Toast(ToastConfig config);
        void ShowLoading(string title = null, MaskType? maskType = null);
        void HideLoading();
    }

    /// <summary>
    /// Unlike this stub, Acr's own Instance getter throws when no instance has been set, rather
    /// than giving null.
    /// </summary>
    public static class UserDialogs
    {
        /// <summary>Null until Init is called (the app checks for that); a host may set its own.</summary>
        public static IUserDialogs Instance { get; set; }

        /// <summary>Takes the activity the dialogs belong to; the Forms dialogs only need the app's MainPage.</summary>
        public static void Init(object activity)
        {
            if (Instance == null)
                Instance = new FormsUserDialogs();
        }
    }

    /// <summary>The prompt: title, message, one entry and OK / Cancel buttons.</summary>
    public class PromptPage : ContentPage
    {
        private readonly TaskCompletionSource<PromptResult> _result = new TaskCompletionSource<PromptResult>();
        private readonly PromptConfig _config;
        private bool _changing;

        public PromptPage(PromptConfig config)
        {
            _config = config;
            Title = config.Title ?? "";
            MessageLabel = new Label { Text = config.Message };
            Entry = new Entry
            {
                Text = config.Text,
                Placeholder = config.Placeholder,
                Keyboard = ToKeyboard(config.InputType),
                MaxLength = config.MaxLength ?? int.MaxValue
            };
            OkButton = new Button { Text = config.OkText };
            CancelButton = new Button { Text = config.CancelText, IsVisible = config.IsCancellable };

            Entry.TextChanged += OnEntryTextChanged;
            OkButton.Clicked += (s, e) => _result.TrySetResult(new PromptResult(true, Entry.Text ?? ""));
            CancelButton.Clicked += (s, e) => _result.TrySetResult(new PromptResult(false, Entry.Text ?? ""));

            var layout = new StackLayout();
            if (!string.IsNullOrEmpty(config.Title))
                layout.Children.Add(new Label { Text = config.Title, FontAttributes = FontAttributes.Bold });
            layout.Children.Add(MessageLabel);
            layout.Children.Add(Entry);
            layout.Children.Add(new StackLayout { Orientation = StackOrientation.Horizontal, Children = { CancelButton, OkButton } });
            Content = layout;
        }

        public Label MessageLabel { get; }
        public Entry Entry { get; }
        public Button OkButton { get; }
        public Button CancelButton { get; }

        public Task<PromptResult> Result => _result.Task;

        protected override bool OnBackButtonPressed()
        {
            if (_config.IsCancellable)
                _result.TrySetResult(new PromptResult(false, Entry.Text ?? ""));
            return true;
        }

        private void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            if (_changing || _config.OnTextChanged == null)
                return;

            var args = new PromptTextChangedArgs(e.NewTextValue ?? "");
            _config.OnTextChanged(args);
            if (args.Value != (e.NewTextValue ?? ""))
            {
                _changing = true;
                Entry.Text = args.Value;
                _changing = false;
            }
        }

        private static Keyboard ToKeyboard(InputType inputType)
        {
            switch (inputType)
            {
                case InputType.Email: return Keyboard.Email;
                case InputType.Number:
                case InputType.DecimalNumber: return Keyboard.Numeric;
                default: return Keyboard.Default;
            }
        }
    }

    /// <summary>The dialogs, through Xamarin.Forms.</summary>
    public class FormsUserDialogs : IUserDialogs
    {
        private readonly List<ToastConfig> _toasts = new List<ToastConfig>();
        private Page _busyPage;

        /// <summary>The prompt now open, or null.</summary>
        public PromptPage CurrentPrompt { get; private set; }

        /// <summary>The toasts in view, newest last.</summary>
        public IReadOnlyList<ToastConfig> Toasts
        {
            get { lock (_toasts) return _toasts.ToList(); }
        }

        public bool IsLoading { get; private set; }
        public string LoadingTitle { get; private set; }

        public virtual async Task<PromptResult> PromptAsync(PromptConfig config)
        {
            var navigation = Application.Current.MainPage.Navigation;
            var page = new PromptPage(config);
            CurrentPrompt = page;
            await navigation.PushModalAsync(page, false);
            try
            {
                return await page.Result;
            }
            finally
            {
                if (navigation.ModalStack.LastOrDefault() == page)
                    await navigation.PopModalAsync(false);
                if (CurrentPrompt == page)
                    CurrentPrompt = null;
            }
        }

        public virtual Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default)
        {
            return PromptAsync(new PromptConfig
            {
                Message = message,
                Title = title,
                OkText = okText ?? "Ok",
                CancelText = cancelText ?? "Cancel",
                IsCancellable = cancelText != null,
                Placeholder = placeholder,
                InputType = inputType
            });
        }

        /// <summary>
        /// Nothing is drawn, so the message colours and the toast's action are never shown or run;
        /// Acr shows the toast on screen, with a tappable action when one is set.
        /// </summary>
        public virtual IDisposable Toast(ToastConfig config)
        {
            lock (_toasts) _toasts.Add(config);
            var hide = new DisposableAction(() => { lock (_toasts) _toasts.Remove(config); });
            Task.Delay(config.Duration).ContinueWith(t => hide.Dispose());
            return hide;
        }

        /// <summary>
        /// The mask type is ignored; in Acr it sets the overlay drawn behind the loading indicator.
        /// </summary>
        public virtual void ShowLoading(string title = null, MaskType? maskType = null)
        {
            IsLoading = true;
            LoadingTitle = title;
            if (_busyPage != null)
                _busyPage.IsBusy = false;
            _busyPage = PageInView();
            if (_busyPage != null)
                _busyPage.IsBusy = true;
        }

        public virtual void HideLoading()
        {
            IsLoading = false;
            LoadingTitle = null;
            if (_busyPage != null)
                _busyPage.IsBusy = false;
            _busyPage = null;
        }

        private static Page PageInView()
        {
            var page = Application.Current?.MainPage;
            if (page == null)
                return null;
            if (page.Navigation.ModalStack.Count > 0)
                page = page.Navigation.ModalStack.Last();

            while (true)
            {
                switch (page)
                {
                    case FlyoutPage flyout when flyout.Detail != null: page = flyout.Detail; break;
                    case MasterDetailPage masterDetail when masterDetail.Detail != null: page = masterDetail.Detail; break;
                    case NavigationPage navigationPage when navigationPage.CurrentPage != null: page = navigationPage.CurrentPage; break;
                    case TabbedPage tabbed when tabbed.CurrentPage != null: page = tabbed.CurrentPage; break;
                    default: return page;
                }
            }
        }
    }
}
