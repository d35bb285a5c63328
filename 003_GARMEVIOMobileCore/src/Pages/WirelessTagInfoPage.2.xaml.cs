/*
 * Builds the tag details page in code as a scroll view of three bordered cards. The cards' labels,
 * signal meter and battery icon bind by property path to the page's BindingContext, which is set
 * elsewhere. The linked-item card shows only while IsLinked is true. Shared colours come from
 * application resources through ResourceColor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GARMEVIO.Mobile.Core.Controls;

namespace GARMEVIO.Mobile.Core.Pages
{
    public partial class WirelessTagInfoPage : ContentPage
    {
        public WirelessTagInfoPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the whole tree first and assigns it to Content last.
        /// </summary>
        private void InitializeComponent()
        {
            Title = "Tag Details";

            // Summary card: manufacturer, model and signal meter
            var summaryStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var manufacturerLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                FontSize = 14
            };
            manufacturerLabel.SetBinding(Label.TextProperty, "Manufacturer");
            manufacturerLabel.SetBinding(Label.TextColorProperty, "ManufacturerColor");
            summaryStack.Children.Add(manufacturerLabel);

            var modelLabel = new Label
            {
                TextColor = ResourceColor("BrandDark"),
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 16,
                FontAttributes = FontAttributes.Bold
            };
            modelLabel.SetBinding(Label.TextProperty, "ModelOrName");
            summaryStack.Children.Add(modelLabel);

            summaryStack.Children.Add(new Label
            {
                Text = "Signal",
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = ResourceColor("SecondaryDark"),
                FontSize = 12,
                Margin = new Thickness(0, 15, 0, 0),
                FontAttributes = FontAttributes.Bold
            });

            var signalMeter = new MeterBar
            {
                HeightRequest = 30,
                Margin = new Thickness(5),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            signalMeter.SetBinding(MeterBar.SignalProperty, "SignalStrength");
            summaryStack.Children.Add(signalMeter);

            var scaleStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(5)
            };
            scaleStack.Children.Add(new Label
            {
                Text = "LOW",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = ResourceColor("SecondaryDark"),
                FontSize = 11
            });
            scaleStack.Children.Add(new Label
            {
                Text = "HIGH",
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = ResourceColor("SecondaryDark"),
                FontSize = 11
            });
            summaryStack.Children.Add(scaleStack);

            var summaryFrame = CreateCard(1);
            summaryFrame.Content = summaryStack;

            // Details card
            var detailsStack = new StackLayout { Orientation = StackOrientation.Vertical };

            detailsStack.Children.Add(CreateCaption("Device Name:"));
            detailsStack.Children.Add(CreateValue("Name", 16, false));

            detailsStack.Children.Add(CreateCaption("Manufacturer:"));
            detailsStack.Children.Add(CreateValue("Manufacturer", 16, true));

            detailsStack.Children.Add(CreateCaption("Model:"));
            detailsStack.Children.Add(CreateValue("ModelOrName", 16, true));

            detailsStack.Children.Add(CreateCaption("Battery:"));
            var batteryStack = new StackLayout { Orientation = StackOrientation.Horizontal };
            var batteryIcon = new ImageButton
            {
                BackgroundColor = Color.Transparent,
                Aspect = Aspect.AspectFit,
                WidthRequest = 30
            };
            batteryIcon.SetBinding(ImageButton.SourceProperty, "BatteryLevelIcon");
            batteryStack.Children.Add(batteryIcon);
            var voltageLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 10
            };
            voltageLabel.SetBinding(Label.TextProperty, new Binding("BatteryInfo.Voltage", stringFormat: "{0:F2}"));
            batteryStack.Children.Add(voltageLabel);
            detailsStack.Children.Add(batteryStack);

            detailsStack.Children.Add(CreateCaption("Unique ID:"));
            detailsStack.Children.Add(CreateValue("UniqueId", 16, false));

            detailsStack.Children.Add(CreateCaption("Platform ID:"));
            detailsStack.Children.Add(CreateValue("DeviceId", 16, false));

            detailsStack.Children.Add(CreateCaption("RSSI"));
            detailsStack.Children.Add(CreateValue("Rssi", 16, false));

            detailsStack.Children.Add(CreateCaption("Scans"));
            detailsStack.Children.Add(CreateValue("TimesScanned", 16, false));

            detailsStack.Children.Add(CreateCaption("Device Data"));
            var rawDataLabel = CreateValue("RawData", 12, false);
            rawDataLabel.Padding = new Thickness(5);
            detailsStack.Children.Add(rawDataLabel);

            var detailsFrame = CreateCard(1);
            detailsFrame.Content = detailsStack;

            // Linked item card
            var linkedStack = new StackLayout { Orientation = StackOrientation.Vertical };
            linkedStack.Children.Add(new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                Text = "Linked Item:",
                FontSize = 22,
                Padding = new Thickness(5)
            });

            var linkedInfoStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(10, 5)
            };
            linkedInfoStack.SetBinding(VisualElement.IsVisibleProperty, "IsLinked");

            linkedInfoStack.Children.Add(CreateLinkedCaption("Manufacturer:"));
            linkedInfoStack.Children.Add(CreateLinkedValue("LinkedItemInfo.manufacturer", 14));
            linkedInfoStack.Children.Add(CreateLinkedCaption("Model:"));
            linkedInfoStack.Children.Add(CreateLinkedValue("LinkedItemInfo.model", 14));
            linkedInfoStack.Children.Add(CreateLinkedCaption("Description:"));
            linkedInfoStack.Children.Add(CreateLinkedValue("LinkedItemInfo.description", 12));
            linkedStack.Children.Add(linkedInfoStack);

            var linkedFrame = CreateCard(0);
            linkedFrame.SetBinding(VisualElement.IsVisibleProperty, "IsLinked");
            linkedFrame.Content = linkedStack;

            var pageStack = new StackLayout { Orientation = StackOrientation.Vertical };
            pageStack.Children.Add(summaryFrame);
            pageStack.Children.Add(detailsFrame);
            pageStack.Children.Add(linkedFrame);

            Content = new ScrollView { Content = pageStack };
        }

        private static Color ResourceColor(string key)
        {
            // The stored value must be a Color, or this cast throws.
            return (Color)Application.Current.Resources[key];
        }

        /// <summary>
        /// The margin applies to all four sides: the summary and details cards use 1, the linked
        /// card 0.
        /// </summary>
        private static Frame CreateCard(double margin)
        {
            return new Frame
            {
                BorderColor = ResourceColor("SecondaryLight"),
                HasShadow = false,
                CornerRadius = 0,
                Margin = new Thickness(margin),
                Padding = new Thickness(15, 9)
            };
        }

        private static Label CreateCaption(string text)
        {
            return new Label
            {
                Text = text,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = ResourceColor("SecondaryDark"),
                FontAttributes = FontAttributes.Bold,
                FontSize = 12
            };
        }

        /// <summary>
        /// bold chooses Bold or None, and path binds Text relative to the BindingContext.
        /// </summary>
        private static Label CreateValue(string path, double fontSize, bool bold)
        {
            var label = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = ResourceColor("BrandDark"),
                FontSize = fontSize,
                FontAttributes = bold ? FontAttributes.Bold : FontAttributes.None
            };
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        private static Label CreateLinkedCaption(string text)
        {
            return new Label
            {
                Text = text,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 9,
                FontAttributes = FontAttributes.Bold
            };
        }

        /// <summary>
        /// Unlike CreateValue, this sets no colour or weight, so Label defaults apply.
        /// </summary>
        private static Label CreateLinkedValue(string path, double fontSize)
        {
            var label = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = fontSize
            };
            label.SetBinding(Label.TextProperty, path);
            return label;
        }
    }
}
