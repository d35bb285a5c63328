/*
 * Shows one employee's details: an image and a title above a grouped list of sections, all taken
 * from a view model built from the employee id. The list cannot scroll by itself and sits inside a
 * ScrollView, with its height bound to ViewModel.ListHeight. The whole page therefore scrolls as
 * one piece, and the list must be given a height that fits all its rows.
 */
using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class EmployeeDetailPage : BasePage
    {
        private readonly Guid _id;
        private Image _image;
        private Label _titleLabel;
        private Controls.EListView _listView;

        private ViewModels.EmployeeDetailViewModel ViewModel => BindingContext as ViewModels.EmployeeDetailViewModel;

        /// <summary>
        /// The id is only stored here; Init passes it to the view model.
        /// </summary>
        public EmployeeDetailPage(Guid id)
        {
            _id = id;

            InitBase();
        }
        

        public override void Init()
        {
            BindingContext = new ViewModels.EmployeeDetailViewModel(_id);
        }

        protected override void InitVisual()
        {
            // Rows use a template selector, each group gets a header cell, and the list gets a
            // footer cell. Selection is off, so the rows are display-only.
            _listView = new Controls.EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new Controls.RowItemTemplateSelector(),
                HasUnevenRows = true,
                Scrollable = false,
                Selectable = false,
                IsGroupingEnabled = true,
                GroupHeaderTemplate = new DataTemplate(typeof(Cells.HeaderViewCell)),
                FooterTemplate = new DataTemplate(typeof(Controls.FooterViewCell)),
            };

            // The image is centred and fixed at a requested height of 150, while its width comes
            // from the layout.
            _image = new Image()
            {
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 150,

            };


            _titleLabel = new Controls.ELabel(false, false)
            {
                FontSize = AppInfo.Material.Font.Large,

            };

           Controls.EStackLayout headerLayout = new Controls.EStackLayout()
            {
                Children =
                {

                    _image,
                   new Controls.EStackLayout()
                   {
                       Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                       Children =
                       {
                            _titleLabel,
                       }

                   }
                }


            };

            Content = new ScrollView()
            {
                Content
                   = new Controls.EStackLayout()
                   {
                       Children = { headerLayout, _listView },

                   }
            };
        }

        /// <summary>
        /// The bindings name view-model properties and resolve against the BindingContext set in
        /// Init. The controls update when the view model raises PropertyChanged for those names.
        /// </summary>
        protected override void InitBindings()
        {
            _listView.SetBinding(Controls.EListView.ItemsSourceProperty, nameof(ViewModel.Sections));
            _listView.SetBinding(Controls.EListView.HeightRequestProperty, nameof(ViewModel.ListHeight));
            _image.SetBinding(Image.SourceProperty, nameof(ViewModel.ImageUrl));
            _titleLabel.SetBinding(Label.TextProperty, nameof(ViewModel.EmployeeTitle));


        }


    }
}
