/*
 * Renders a pick ticket card as a vertical stack: a large title, then label-and-value rows. The
 * Needed date row always shows, while the Requested date, creator name, ticket number and
 * requisition number show only while the bound item's ExpandedCell is true. Every value, and the
 * card's background colour and height, is read by binding from the cell's binding context.
 * Changing those bound properties therefore collapses or expands the card without touching the
 * cell. Each caption label is a third of the screen width, so the values line up in one column.
 */
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Cells
{
    public class PickTicketInformationCell : CardViewCell
    {
        /// <summary>
        /// Typed shortcut to the binding context. The as cast gives null when the context is unset
        /// or of another type, so callers must check for null before using it.
        /// </summary>
        public PickTicketInformationCellModel ViewModel => (BindingContext as PickTicketInformationCellModel);

        public PickTicketInformationCell()
        {
            var title = new Controls.ELabel
            {
                FontSize = AppInfo.Material.Font.Large
            };
            title.SetBinding(Xamarin.Forms.Label.TextProperty, "Title");

            // A fixed width of 0.33 times the screen width gives every caption the same column
            // width, so all values start at the same x position. For example, on a 360-unit-wide
            // screen each caption is 118.8 units wide.
            var leftTitle = new Controls.ELabel
            {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                Text = "Needed",
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Start,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.33
            };

            var rightTitle = new Controls.ELabel
            {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center
            };
            rightTitle.SetBinding(Xamarin.Forms.Label.TextProperty, "NeededDate");

            // The Needed row has no visibility binding, so this row and the title are all that a
            // collapsed card shows.
            var line = new Controls.EStackLayout
            {
                HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand,
                Orientation = Xamarin.Forms.StackOrientation.Horizontal,
                Children = { leftTitle, rightTitle }
            };

            var leftTitle1 = new Controls.ELabel
            {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                Text = "Requested",
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Start,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.33
            };

            var rightTitle1 = new Controls.ELabel
            {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center
            };
            rightTitle1.SetBinding(Xamarin.Forms.Label.TextProperty, "RequestedDate");

            var line1 = new Controls.EStackLayout
            {
                HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand,
                Orientation = Xamarin.Forms.StackOrientation.Horizontal,
                Children = { leftTitle1, rightTitle1 }
            };
            // Label.IsVisibleProperty is the shared VisualElement property, so binding it on the
            // layout hides the whole Requested row when ExpandedCell is false.
            line1.SetBinding(Xamarin.Forms.Label.IsVisibleProperty, "ExpandedCell");

            // The creator name has no caption label and sits directly in the outer stack, so it
            // spans the card's width instead of sitting in the value column.
            var rightTitle2 = new Controls.ELabel
            {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium
            };
            rightTitle2.SetBinding(Xamarin.Forms.Label.TextProperty, "CreatorName");
            rightTitle2.SetBinding(Xamarin.Forms.Label.IsVisibleProperty, "ExpandedCell");

            var leftTitle3 = new Controls.ELabel
            {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                Text = "Ticket",
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Start,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.33
            };

            var rightTitle3 = new Controls.ELabel
            {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center
            };
            rightTitle3.SetBinding(Xamarin.Forms.Label.TextProperty, "TicketNumber");

            var ticketLine = new Controls.EStackLayout
            {
                HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand,
                Orientation = Xamarin.Forms.StackOrientation.Horizontal,
                Children = { leftTitle3, rightTitle3 }
            };
            ticketLine.SetBinding(Xamarin.Forms.Label.IsVisibleProperty, "ExpandedCell");

            var leftTitle4 = new Controls.ELabel
            {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                Text = "Requisition",
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Start,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.33
            };

            var rightTitle4 = new Controls.ELabel
            {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center
            };
            rightTitle4.SetBinding(Xamarin.Forms.Label.TextProperty, "RequisitionNumber");

            var requisitionLine = new Controls.EStackLayout
            {
                HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand,
                Orientation = Xamarin.Forms.StackOrientation.Horizontal,
                Children = { leftTitle4, rightTitle4 }
            };
            requisitionLine.SetBinding(Xamarin.Forms.Label.IsVisibleProperty, "ExpandedCell");

            // The order of the children sets the top-to-bottom order of the rows.
            View = new Controls.EStackLayout
            {
                Padding = new Xamarin.Forms.Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand,
                VerticalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,
                Children =
                {
                    title,
                    line,
                    line1,
                    rightTitle2,
                    ticketLine,
                    requisitionLine
                }
            };
            View.SetBinding(Xamarin.Forms.Layout.BackgroundColorProperty, "CellBackgroundColour");
            // The height is taken from the bound CellHeight, not measured from the content, so the
            // bound item must supply a height that fits whichever rows ExpandedCell currently
            // shows.
            View.SetBinding(Xamarin.Forms.Layout.HeightRequestProperty, "CellHeight");
        }
    }
}
