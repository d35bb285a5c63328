/*
 * Shows the current user's permissions read-only. The list binds to UserPermissions and renders
 * each entry with a FormRowViewCell, with row heights allowed to vary. The list is disabled and
 * not selectable, so rows cannot be interacted with.
 */
using Xamarin.Forms;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Controls;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class PermissionsPage : BasePage
    {
        private PermissionsViewModel ViewModel => BindingContext as PermissionsViewModel;

        private ListView _listView;

        public PermissionsPage() : base()
        {
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new PermissionsViewModel();
        }

        protected override void InitVisual()
        {
            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                HasUnevenRows = true,
                ItemTemplate = new DataTemplate(typeof(FormRowViewCell)),
                IsEnabled = false,
                Selectable = false
            };

            Content = new ScrollView()
            {
                Content = _listView
            };
        }

        protected override void InitBindings()
        {
            // nameof is resolved at compile time, so ViewModel is never evaluated here even if the
            // context were not yet set.
            _listView.SetBinding(ListView.ItemsSourceProperty, nameof(ViewModel.UserPermissions));
        }
    }
}
