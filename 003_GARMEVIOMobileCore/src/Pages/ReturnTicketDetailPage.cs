/*
 * Shows the details of one return ticket: a two-row header whose "Return To" and "Return From"
 * values are bound to ReturnTo and ReturnFrom, and below it an "Items" header over a list view.
 * The constructor keeps the ticket id, Init builds a ReturnTicketViewModel from it as the binding
 * context, InitVisual builds the layout, and InitBindings wires the two labels after the base
 * bindings.
 */
using System;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class ReturnTicketDetailPage : BaseListingPage
    {
        private readonly Guid _returnTicketId;
        
        // top info layout
        private EStackLayout _returnHeaderInformationLayout;
        
        // items layout
        private EStackLayout _returnItemsLayout;

        private StackLayout _contentStackLayout;
        private Label _returnTo;
        private Label _returnFrom;
        
        public ReturnTicketDetailPage(Guid requisitionTicketId)
        {
            // Stored before InitBase so that Init can build the view model from it.
            _returnTicketId = requisitionTicketId;
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new ReturnTicketViewModel(_returnTicketId);
        }

        protected override void InitVisual()
        {
            _searchBar = new ESearchBar
            {
                ClassId = "SearchBar",
            };
            new EStackLayout()
            {
                Children = { _searchBar }
            };
            
            // A 2x2 grid with auto-sized rows and columns: bold captions go in column 0 and the
            // bound values in column 1.
            var returnLayout = new Grid()
            {
                Margin = new Thickness(8, 8, 8, 8),
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions = {new RowDefinition {Height= GridLength.Auto}, new RowDefinition {Height= GridLength.Auto} },
                ColumnDefinitions = {new ColumnDefinition {Width = GridLength.Auto }, new ColumnDefinition {Width = GridLength.Auto } }
            };

            _returnTo = new Label();
            _returnFrom = new Label();

            // Children.Add takes the column first, then the row, so this caption sits at column 0,
            // row 0 and its value at column 1, row 0.
            returnLayout.Children.Add(new Label {Text="Return To", FontAttributes = FontAttributes.Bold}, 0, 0);
            returnLayout.Children.Add(_returnTo, 1, 0);
            returnLayout.Children.Add(new Label {Text="Return From", FontAttributes = FontAttributes.Bold}, 0, 1);
            returnLayout.Children.Add(_returnFrom, 1, 1);

            _returnHeaderInformationLayout = new EStackLayout
            {
                VerticalOptions = LayoutOptions.Start,
                Children = { returnLayout }
            };

            View requestItemsHeader = new HeaderViewCell{Label = { Text = "Items" }}.View;

            // Rows pick their cell through CellTypeTemplateSelector and can differ in height, and
            // the footer row is built from FooterViewCell.
            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new CellTypeTemplateSelector(),
                IsPullToRefreshEnabled = true,
                FooterTemplate = new DataTemplate(typeof(FooterViewCell)),
                HasUnevenRows = true,
                ClassId = "ItemListingListView"
            };
            
            _returnItemsLayout = new EStackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { requestItemsHeader, _listView }
            }; 
            
            // Zero spacing puts the items section directly under the ticket header, and the only
            // padding is 10 units at the bottom.
            _contentStackLayout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0, 0, 0, 10), Children = { _returnHeaderInformationLayout, _returnItemsLayout }
            };
            
            Content = _contentStackLayout;
        }

        protected override void InitBindings()
        {
            base.InitBindings();
            // Both paths are resolved against the ReturnTicketViewModel that Init sets as the
            // binding context.
            _returnTo.SetBinding(Label.TextProperty, "ReturnTo");
            _returnFrom.SetBinding(Label.TextProperty, "ReturnFrom");
        }

        internal override void GotoItem(CardViewCellModel model)
        {
        }
    }
}
