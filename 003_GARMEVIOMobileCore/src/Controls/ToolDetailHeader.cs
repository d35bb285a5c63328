/*
 * Builds a tool detail header whose child views are bound to its own bindable properties. The
 * constructor sizes the header from the device screen. It then creates name, manufacturer/model,
 * category, type and notes labels, a tool image with an optional overlay image button over it, a
 * "Retired" badge row and a spacer. Each of these views has the header as its BindingContext, so
 * assigning ItemName, ImageURL, BadgeVisible and the rest updates the display. Clicking the
 * overlay raises ImageTapped, and SetImageTapEnabled switches whether it can be clicked.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    public class ToolDetailHeader : EStackLayout, INotifyPropertyChanged
    {

        /// <summary>
        /// The registered name "ItemName" matches the CLR property and the binding path used in the
        /// constructor, not the field name; the other properties follow the same pattern, so
        /// changing one of these strings detaches its binding without any error.
        /// </summary>
        public static readonly BindableProperty ItemLabelProperty =
            BindableProperty.Create("ItemName", typeof(string), typeof(ToolDetailHeader),
                defaultValue: string.Empty,
                BindingMode.TwoWay
        );

        public static readonly BindableProperty ManufacturerModelLabelProperty =
            BindableProperty.Create("ManufacturerModelName", typeof(string), typeof(ToolDetailHeader),
                defaultValue: string.Empty,
                BindingMode.TwoWay
        );

        public static readonly BindableProperty CategoryLabelProperty =
            BindableProperty.Create("CategoryName", typeof(string), typeof(ToolDetailHeader),
                defaultValue: string.Empty,
                BindingMode.TwoWay
        );

        public static readonly BindableProperty ItemTypeProperty =
            BindableProperty.Create("ItemTypeName", typeof(string), typeof(ToolDetailHeader),
                defaultValue: string.Empty,
                BindingMode.TwoWay
        );

        /// <summary>
        /// Holds an ImageSource bound to the tool image's Source; null by default, so no picture
        /// shows until it is set.
        /// </summary>
        public static readonly BindableProperty ImageURLProperty =
            BindableProperty.Create("ImageURL", typeof(ImageSource), typeof(ToolDetailHeader),
                defaultValue: null,
                BindingMode.TwoWay
        );

        public static readonly BindableProperty OverlayImageURLProperty =
            BindableProperty.Create("OverlayImageURL", typeof(ImageSource), typeof(ToolDetailHeader),
                defaultValue: null,
                BindingMode.TwoWay
        );

        /// <summary>
        /// Bound to the overlay's IsVisible only when the overlay is enabled at construction.
        /// </summary>
        public static readonly BindableProperty OverlayImageVisibleProperty =
            BindableProperty.Create("OverlayImageVisible", typeof(bool), typeof(ToolDetailHeader),
                defaultValue: false,
                BindingMode.TwoWay
        );
        /// <summary>
        /// Raised from the overlay's Clicked with null event args.
        /// </summary>
        public event EventHandler ImageTapped;

        public static readonly BindableProperty ItemNotesProperty =
            BindableProperty.Create("ItemNotes", typeof(string), typeof(ToolDetailHeader),
                defaultValue: string.Empty,
                BindingMode.TwoWay
            );

        /// <summary>
        /// Shows or hides the row that wraps the badge, not the badge itself.
        /// </summary>
        public static readonly BindableProperty BadgeVisibleProperty =
            BindableProperty.Create("BadgeVisible", typeof(bool), typeof(ToolDetailHeader),
                defaultValue: false,
                BindingMode.TwoWay
            );

        /// <summary>
        /// Bound to the spacer's visibility.
        /// </summary>
        public static readonly BindableProperty SeparatorProperty =
            BindableProperty.Create("Separator", typeof(bool), typeof(LabelPickerLayout),
                defaultValue: false,
                BindingMode.TwoWay
            );

        public string ItemName
        {
            get
            {
                return (string)GetValue(ItemLabelProperty);
            }
            set
            {
                // Equal values return before SetValue so no extra PropertyChanged is raised;
                // strings compare by content here.
                if (ItemName == value) return;
                SetValue(ItemLabelProperty, value);
                OnPropertyChanged("ItemName");
            }
        }

        public string ManufacturerModelName
        {
            get
            {
                return (string)GetValue(ManufacturerModelLabelProperty);
            }
            set
            {
                if (ManufacturerModelName == value) return;
                SetValue(ManufacturerModelLabelProperty, value);
                OnPropertyChanged("ManufacturerModelName");
            }
        }

        public string CategoryName
        {
            get
            {
                return (string)GetValue(CategoryLabelProperty);
            }
            set
            {
                if (CategoryName == value) return;
                SetValue(CategoryLabelProperty, value);
                OnPropertyChanged("CategoryName");
            }
        }

        public string ItemTypeName
        {
            get
            {
                return (string)GetValue(ItemTypeProperty);
            }
            set
            {
                if (ItemTypeName == value) return;
                SetValue(ItemTypeProperty, value);
                OnPropertyChanged("ItemTypeName");
            }
        }

        public ImageSource ImageURL
        {
            get
            {
                return (ImageSource)GetValue(ImageURLProperty);
            }
            set
            {
                // ImageSource compares by reference, so a new source object for the same image
                // still passes this check and is stored.
                if (ImageURL == value) return;
                SetValue(ImageURLProperty, value);
                OnPropertyChanged("ImageURL");
            }
        }

        public ImageSource OverlayImageURL
        {
            get
            {
                return (ImageSource)GetValue(OverlayImageURLProperty);
            }
            set
            {
                if (OverlayImageURL == value) return;
                SetValue(OverlayImageURLProperty, value);
                OnPropertyChanged("OverlayImageURL");
            }
        }

        public bool OverlayImageVisible
        {
            get
            {
                return (bool)GetValue(OverlayImageVisibleProperty);
            }
            set
            {
                if (OverlayImageVisible == value) return;
                SetValue(OverlayImageVisibleProperty, value);
                OnPropertyChanged("OverlayImageVisible");
            }
        }

        public string ItemNotes
        {
            get
            {
                return (string)GetValue(ItemNotesProperty);
            }
            set
            {
                if (ItemNotes == value) return;
                SetValue(ItemNotesProperty, value);
                OnPropertyChanged("ItemNotes");
            }
        }

        public bool BadgeVisible
        {
            get
            {
                return (bool)GetValue(BadgeVisibleProperty);
            }
            set
            {
                if (BadgeVisible == value) return;
                SetValue(BadgeVisibleProperty, value);
                OnPropertyChanged("BadgeVisible");
            }
        }

        public bool Separator
        {
            get
            {
                return (bool)GetValue(SeparatorProperty);
            }
            set
            {
                if (Separator == value) return;
                SetValue(SeparatorProperty, value);
                OnPropertyChanged("Separator");
            }
        }

        /// <summary>
        /// Public fields assigned in the constructor; _overlayPicture is created even when the
        /// overlay is disabled, so SetImageTapEnabled can run in either mode.
        /// </summary>
        public Image _toolPicture;
        public EImageButton _overlayPicture;

        /// <summary>
        /// The header takes the full screen width and a fraction of the screen height: with a
        /// screen height of 800 and the default .33, HeightRequest is 264.
        /// </summary>
        public ToolDetailHeader(float heightRequestPercentage = .33f, bool enableImageOverlay = true)
        {
            WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width;
            HeightRequest = AppInfo.DeviceSpec.ScreenSize.Height * heightRequestPercentage;

            // Each label's BindingContext is the header itself, so every binding path names one of
            // the header's own properties.
            var itemNameLabel = new ELabel {
                FontSize = AppInfo.Material.Font.Large,

                BindingContext = this
            };
            itemNameLabel.SetBinding(Label.TextProperty, "ItemName");
            var manufacturerModelLabel = new ELabel {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,

                BindingContext = this
            };
            manufacturerModelLabel.SetBinding(Label.TextProperty, "ManufacturerModelName");
            var categoryLabel = new ELabel {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,

                BindingContext = this
            };
            categoryLabel.SetBinding(Label.TextProperty, "CategoryName");
            var itemTypeLabel = new ELabel {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,

                BindingContext = this
            };
            itemTypeLabel.SetBinding(Label.TextProperty, "ItemTypeName");

            var nameStack = new EStackLayout {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Children =
                {
                    itemNameLabel,
                    manufacturerModelLabel,
                    categoryLabel,
                    itemTypeLabel
                }
            };

            // Only the width is fixed, to the small image size; the height is left to the image
            // and the layout.
            _toolPicture = new Image {
                WidthRequest = AppInfo.Material.Size.ImageSizeSmall,
                BindingContext = this
            };
            _toolPicture.SetBinding(Image.SourceProperty, "ImageURL");

            _overlayPicture = new EImageButton(false) {
                WidthRequest = AppInfo.Material.Size.ImageSizeSmall,
                BindingContext = this
            };
            // With the overlay disabled, the button gets no bindings and no click handler, and
            // ImageTapped is then never raised.
            if (enableImageOverlay) {
                _overlayPicture.SetBinding(Image.SourceProperty, "OverlayImageURL");
                _overlayPicture.SetBinding(IsVisibleProperty, "OverlayImageVisible");

                // The null-conditional call skips raising the event when no handler is attached.
                _overlayPicture.Clicked += (s, e) => {
                    ImageTapped?.Invoke(this, null);
                };

                // Proportional flags with bounds 0,0,1,1 make the view fill the whole
                // AbsoluteLayout, so the overlay covers the same area as the tool image and is
                // drawn over it as the later child.
                AbsoluteLayout.SetLayoutFlags(_overlayPicture, AbsoluteLayoutFlags.All);
                AbsoluteLayout.SetLayoutBounds(_overlayPicture, new Rectangle(0, 0, 1, 1));
            }

            AbsoluteLayout.SetLayoutFlags(_toolPicture, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(_toolPicture, new Rectangle(0, 0, 1, 1));

            var pictureAreaLayout = new AbsoluteLayout {
                Children = {
                    _toolPicture,
                    _overlayPicture
                }
            };

            AbsoluteLayout pictureLayout;
            // Only the enabled case puts the overlay into the picture area; otherwise it holds
            // just the tool image.
            if (enableImageOverlay) {
                pictureLayout = new AbsoluteLayout {
                    Children = {
                        _toolPicture,
                        _overlayPicture
                    }
                };
            } else {
                pictureLayout = new AbsoluteLayout {
                    Children = {
                        _toolPicture
                    }
                };
            }

            // Visibility follows Separator; the spacer is added last, below the labels.
            var spacer = new EBoxView {
                BindingContext = this
            };
            spacer.SetBinding(IsVisibleProperty, "Separator");

            // The badge text is fixed; BadgeVisible hides it through the wrapping row, which is
            // pushed to the end horizontally.
            var badge = new Badge(24, 12) {
                BackgroundColor = AppInfo.Material.Colour.PrimaryAlert,
                Text = "Retired"
            };

            var badgeBinder = new EStackLayout {
                Padding = AppInfo.Material.Size.PaddingSmall,
                HorizontalOptions = LayoutOptions.End,
                BindingContext = this,
                Children =
                {
                    badge
                }
            };
            badgeBinder.SetBinding(IsVisibleProperty, "BadgeVisible");
            // Horizontal row: the name stack expands from the start and the picture sits after it.
            var headerBox = new EStackLayout {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    nameStack,
                    pictureLayout
                }
            };

            // Notes sit below the header row in a smaller font.
            var notesLabel = new ELabel {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Small,

                BindingContext = this
            };
            notesLabel.SetBinding(Label.TextProperty, "ItemNotes");

            var notesLayout = new EStackLayout {
                Children =
                {
                        notesLabel
                }
            };

            // Thickness(horizontal, vertical): large padding left and right, small padding top and
            // bottom.
            var labelStack = new EStackLayout {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                Children =
                {
                    headerBox,
                    notesLayout
                }
            };

            // Children are added in display order: badge row, then labels with picture and notes,
            // then the spacer.
            Children.Add(badgeBinder);
            Children.Add(labelStack);
            Children.Add(spacer);
        }

        public void SetImageTapEnabled(bool enabled)
        {
            // Only the overlay's clickability changes; its visibility is left alone.
            _overlayPicture.IsClickable = enabled;
        }

    }

}
