/*
 * Builds a framed row holding a text entry and an image button, and watches the entry for text
 * that arrives in one burst rather than one character at a time. The entry's placeholder and the
 * button's image come from two bindable properties on the layout, reached through bindings whose
 * context is the layout itself. Every text change goes through OnScanBoxTextChange. When the
 * length jumps by more than one character, it clears the entry and raises KeyBoardWedgeDetected
 * with the burst text, so single keystrokes build up in the entry while bursts go to subscribers.
 */
using System;
using Xamarin.Forms;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.Controls
{
    public class EntryClickableImageLayout : EStackLayout
    {

        /// <summary>
        /// Both properties default to an empty string and bind two-way; bindings write through
        /// SetValue directly, so the equality check in the CLR setters below only applies to
        /// assignments made in code.
        /// </summary>
        public static readonly BindableProperty EntryPlaceholderText = BindableProperty.Create(nameof(PlaceholderText), typeof(string), typeof(EntryClickableImageLayout), string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty ClickableImageSource = BindableProperty.Create(nameof(ImageSource), typeof(string), typeof(EntryClickableImageLayout), string.Empty, BindingMode.TwoWay);



        /// <summary>
        /// This is a public delegate field rather than an event, invoked with this layout as sender
        /// and the captured text; when nothing is attached the entry is still cleared and the text
        /// is dropped.
        /// </summary>
        public EventHandler<String> KeyBoardWedgeDetected;
        public EImageButton ClickableImage;
        public EEntry Entry;

        public string PlaceholderText
        {
            get
            {
                return (string)GetValue(EntryPlaceholderText); ;
            }
            set
            {
                if (String.Equals(PlaceholderText, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetValue(EntryPlaceholderText, value);
                OnPropertyChanged(nameof(PlaceholderText));
            }
        }
        public string ImageSource
        {
            get
            {
                return (string)GetValue(ClickableImageSource); ;
            }
            set
            {
                if (String.Equals(ImageSource, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetValue(ClickableImageSource, value);
                OnPropertyChanged(nameof(ImageSource));
            }
        }
        public void FocusEntry()
        {
            Entry.Focus();
        }

        public EntryClickableImageLayout()
        {
            HeightRequest = AppInfo.Material.Size.CellHeightSmall;
            Orientation = StackOrientation.Vertical;
            HorizontalOptions = LayoutOptions.CenterAndExpand;

            // Width is 60% of the screen width, so a 400-unit-wide screen gives 240, while the
            // outer border below takes 85%, or 340.
            Entry = new EEntry
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                WidthRequest = (AppInfo.DeviceSpec.ScreenSize.Width * 0.6),
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                BindingContext = this,
                Keyboard = Keyboard.Default,
                ClassId = "ScanEntry"
            };
            // The path resolves against the layout because BindingContext is set to this above;
            // ClickableImage's source binding works the same way.
            Entry.SetBinding(Xamarin.Forms.Entry.PlaceholderProperty, "PlaceholderText");
            Entry.TextChanged += OnScanBoxTextChange;

            ClickableImage = new EImageButton
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = AppInfo.Material.Size.ThumbnailWidth,
                BindingContext = this,
            };

            ClickableImage.SetBinding(Image.SourceProperty, "ImageSource");


            EStackLayout Line = new EStackLayout
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                Orientation = StackOrientation.Horizontal,
                Children = { Entry, ClickableImage }
            };

            EStackLayout Border = new EStackLayout
            {
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.85,
                Padding = new Thickness(0, 0, 0, AppInfo.Material.Size.PaddingLarge),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { new EFrame(Line, false) }
            };


            this.Children.Add(Border);
        }

        void OnScanBoxTextChange(object sender, TextChangedEventArgs e)
        {

            // Clearing the entry in the branches below fires TextChanged again with empty text,
            // and this early return stops that second call from raising the event.
            if (e.NewTextValue.IsNullOrEmpty())
            {
                return;
            }
            // On the first change from null, a single character is treated as typing and kept,
            // while anything longer, such as a pasted "12345", is cleared and raised whole.
            if (e.OldTextValue == null)
            {
                if (e.NewTextValue.Length != 1)
                {
                    Entry.Text = string.Empty; KeyBoardWedgeDetected?.Invoke(this, e.NewTextValue);
                    return;
                }
            }
            else if (Math.Abs(e.NewTextValue.Length - e.OldTextValue.Length) != 1)
            {
                // For example, old "AB" and new "AB12345" grow by 5, so the text is cleared and
                // "12345" is raised. The old text is removed only when the new text begins with
                // it. When the old text is empty, leading white space is stripped instead.
                Entry.Text = string.Empty;
                KeyBoardWedgeDetected?.Invoke(this, e.OldTextValue.Length == 0 ? e.NewTextValue.TrimStart()
                    : e.NewTextValue.StartsWith(e.OldTextValue, StringComparison.Ordinal) ? e.NewTextValue.Substring(e.OldTextValue.Length) : e.NewTextValue);
            }
        }
    }
}
