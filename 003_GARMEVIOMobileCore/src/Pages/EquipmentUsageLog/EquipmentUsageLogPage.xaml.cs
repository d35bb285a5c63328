/*
 * Shows a Xamarin.Forms list of equipment usage log summaries, backed by an
 * EquipmentUsageLogListViewModel that the page creates as its own binding context. List refresh
 * and item-appearing events are passed to the view model. The floating plus button, and on iOS a
 * toolbar item as well, push an AddEquipmentUsageLogPage, but only when AppInfo reports that
 * navigation is available.
 */
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.ViewModels.EquipmentUsageLog;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages.EquipmentUsageLog
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EquipmentUsageLogPage : ContentPage, IBasePage
    {
        /// <summary>
        /// Yields null if BindingContext is replaced with another type.
        /// </summary>
        private EquipmentUsageLogListViewModel ViewModel =>
            BindingContext as EquipmentUsageLogListViewModel;

        public EquipmentUsageLogPage()
        {
            InitializeComponent();

            // Must be set before the iOS toolbar item below reads CanAddEUL through ViewModel.
            BindingContext = new EquipmentUsageLogListViewModel();

            PlusBtn.Clicked += PlusButton_Clicked;
            AbsoluteLayout.SetLayoutFlags(PlusBtn, AbsoluteLayoutFlags.PositionProportional);
            // Proportional position (1, 1) pins the button to the bottom-right corner at its
            // natural size.
            AbsoluteLayout.SetLayoutBounds(PlusBtn, new Rectangle(1, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            if (Device.RuntimePlatform == Device.iOS)
            {
                // IsEnabled is copied once here rather than bound, so later changes to CanAddEUL
                // do not reach it.
                ToolbarItem AddToolBar = new ToolbarItem { IconImageSource = "AddIcon.png", IsEnabled = ViewModel.CanAddEUL };
                AddToolBar.Clicked += AddEquipmentLogUsage;
                EquipmentPageCon.ToolbarItems.Add(AddToolBar);
            }

        }

        public event System.EventHandler<System.EventArgs> ReturnToHomePage;

        #region Custom Events

        private async void EquipmentUsageLogList_Refreshing(object sender, System.EventArgs e)
        {
            await ViewModel.HandleEULItemsRefreshing();
        }

        private async void EquipmentUsageLogList_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // The as-cast gives null for items of other types, and that null is passed on to the
            // view model.
            EquipmentUsageLogSummaryModel model = e.Item as EquipmentUsageLogSummaryModel;
            await ViewModel.HandleItemAppearing(model);
        }

        private void AddEquipmentLogUsage(object sender, System.EventArgs e)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                var page = new AddEquipmentUsageLogPage();
                Navigation.PushAsync(page);

                // Runs right after PushAsync is started, without awaiting it.
                AppInfo.FinishedNavProcess();
            };
        }

        private void PlusButton_Clicked(object sender, System.EventArgs e)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                var page = new AddEquipmentUsageLogPage();
                Navigation.PushAsync(page);

                AppInfo.FinishedNavProcess();
            };
        }

        #endregion
    }
}
