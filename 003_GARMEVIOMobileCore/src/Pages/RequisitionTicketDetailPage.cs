/*
 * Shows one requisition ticket as a tappable summary of who it is submitted to and requested for,
 * above a pull-to-refresh list of its items. Init builds a RequisitionsTicketViewModel from the
 * stored ticket id and request flag. InitVisual reads that view model to decide on the
 * collaboration button, and InitBindings binds the two summary labels to it, so it must exist
 * before either runs. Tapping the summary opens EditRequisitionPage, and the message button opens
 * RequisitionCollaborationPage. Each opens modally in its own navigation page and is handed this
 * page's view model.
 */
using System;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class RequisitionTicketDetailPage : BaseListingPage
    {
        /// <summary>
        /// Id and flag are kept only so Init can pass them to the view model constructor.
        /// </summary>
        private readonly Guid _requisitionTicketId;
        private readonly bool _isRequisitionRequestTicket;
        private EStackLayout _reqForInformationLayout;
        private EStackLayout _reqInformationLayout;
        private StackLayout _contentStackLayout;
        private Label _submitTo;
        private Label _requestFor;
        /// <summary>
        /// Null whenever BindingContext is not a RequisitionsTicketViewModel, so callers must
        /// tolerate a missing view model.
        /// </summary>
        private RequisitionsTicketViewModel ViewModel => BindingContext as RequisitionsTicketViewModel;

        public RequisitionTicketDetailPage(Guid requisitionTicketId, bool isRequisitionRequestTicket)
        {
            _requisitionTicketId = requisitionTicketId;
            _isRequisitionRequestTicket = isRequisitionRequestTicket;
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new RequisitionsTicketViewModel(_requisitionTicketId, _isRequisitionRequestTicket);
        }

        /// <summary>
        /// Selecting an item row on this page does nothing.
        /// </summary>
        internal override void GotoItem(CardViewCellModel model)
        { }

        protected override void InitVisual()
        {
            // The property pattern is false when ViewModel is null, so no collaboration button is
            // added before the binding context exists.
            if (ViewModel is {CanViewCollaboration: true})
            {
                AddToolbarItem(null, "message.png", true, () => NavigateToCollaboration(), "AddToolbarItem");
            }

            _searchBar = new ESearchBar { ClassId = "SearchBar" };
            new EStackLayout().Children.Add(_searchBar);

            // A two-by-two grid with bold captions in column 0 and bound values in column 1. Auto
            // sizing lets each column take the width of its widest text.
            var submitToLayout = new Grid
            {
                Margin = new Thickness(8, 8, 8, 8),
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition {Height = GridLength.Auto},
                    new RowDefinition {Height = GridLength.Auto}
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition {Width = GridLength.Auto},
                    new ColumnDefinition {Width = GridLength.Auto}
                }
            };

            _submitTo = new Label();
            _requestFor = new Label();

            // Grid.Children.Add takes column then row, so row 0 is Submit To and row 1 is
            // Requesting For.
            submitToLayout.Children.Add(new Label { Text = "Submit To", FontAttributes = FontAttributes.Bold }, 0, 0);
            submitToLayout.Children.Add(_submitTo, 1, 0);
            submitToLayout.Children.Add(new Label { Text = "Requesting For", FontAttributes = FontAttributes.Bold }, 0, 1);
            submitToLayout.Children.Add(_requestFor, 1, 1);

            _reqForInformationLayout = new EStackLayout
            {
                VerticalOptions = LayoutOptions.Start,
                Children = { submitToLayout }
            };

            // The tap recognizer sits on the whole summary layout, so a tap on a caption or on an
            // empty area also opens the header editor.
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, e) => NavigateToHeader();
            _reqForInformationLayout.GestureRecognizers.Add(tapGestureRecognizer);

            var itemHeader = new HeaderViewCell { Label = { Text = "Items" } }.View;

            // CellTypeTemplateSelector picks each row's cell template from the item, and uneven
            // rows let those cells differ in height.
            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new CellTypeTemplateSelector(),
                IsPullToRefreshEnabled = true,
                FooterTemplate = new DataTemplate(typeof(FooterViewCell)),
                HasUnevenRows = true,
                ClassId = "ItemListingListView"
            };

            _reqInformationLayout = new EStackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { itemHeader, _listView },
            };

            // Zero spacing keeps the summary directly on top of the item section, and only a
            // bottom padding of 10 is added.
            _contentStackLayout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0, 0, 0, 10),
                Children = { _reqForInformationLayout, _reqInformationLayout }
            };

            Content = _contentStackLayout;
        }

        protected override void InitBindings()
        {
            // The base bindings are set up first, and then the page's own labels are bound on top
            // of them.
            base.InitBindings();

            // The paths resolve against the BindingContext assigned in Init, so the labels update
            // whenever the view model reports changes to SubmitTo or RequestFor.
            _submitTo.SetBinding(Label.TextProperty, nameof(ViewModel.SubmitTo));
            _requestFor.SetBinding(Label.TextProperty, nameof(ViewModel.RequestFor));
        }

        private void NavigateToHeader()
        {
            // The push runs inside AppInfo.TryNavigation instead of being awaited directly by the
            // tap handler.
            AppInfo.TryNavigation(async () =>
            {
                var navPage = RequisitionsHelper.CreateNavPage(new EditRequisitionPage(ViewModel));
                // Passing false pushes the modal without animation, and the edit page shares this
                // page's view model instance.
                await Navigation.PushModalAsync(navPage, false);
            });
        }

        private void NavigateToCollaboration()
        {
            AppInfo.TryNavigation(async () =>
            {
                var navPage = RequisitionsHelper.CreateNavPage(new RequisitionCollaborationPage(ViewModel));
                await Navigation.PushModalAsync(navPage, false);
            });
        }
    }
}
