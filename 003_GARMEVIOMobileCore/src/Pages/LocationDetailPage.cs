/*
 * Displays one location's detail screen: a header image, the location title and a grouped list of
 * sections, all supplied by a LocationDetailViewModel built for the given id. InitVisual builds
 * the controls. InitBindings ties them to the view model's Sections, ListHeight, ImageUrl and
 * LocationTitle properties. Those bindings read ViewModel, so Init must already have set the
 * BindingContext.
 */
using System;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class LocationDetailPage: BasePage
    {
        private readonly Guid _id;
        private Image _image;
        private Label _titleLabel;
        private EListView _listView;

        private LocationDetailViewModel ViewModel => BindingContext as LocationDetailViewModel;

        public LocationDetailPage(Guid id)
        {
            // Stored before InitBase because Init reads _id to build the view model.
            _id = id;
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new LocationDetailViewModel(_id);
        }

        protected override void InitVisual()
        {
            // The list does not scroll on its own; it sits inside the page's ScrollView, so image,
            // title and rows scroll together. Rows are grouped, with a HeaderViewCell for each
            // group header and RowItemTemplateSelector choosing the cell for each row.
            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy()) {
                ItemTemplate = new RowItemTemplateSelector(),
                HasUnevenRows = true,
                Scrollable = false,
                Selectable = false,
                IsGroupingEnabled = true,
                GroupHeaderTemplate = new DataTemplate(typeof(HeaderViewCell)),
                FooterTemplate = new DataTemplate(typeof(Controls.FooterViewCell))
            };

            _image = new Image { HorizontalOptions = LayoutOptions.Center, HeightRequest = 150 };

            _titleLabel = new ELabel(false, false)
            {
                FontSize = AppInfo.Material.Font.Large
            };

            var imageStack = new EStackLayout
            {
                Children =
                {
                    _image,
                    new EStackLayout
                    {
                        Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                        Children =
                        {
                            _titleLabel
                        }
                    }
                }
            };

            Content = new ScrollView
            {
                Content = new EStackLayout
                {
                    Children =
                    {
                        imageStack,
                        _listView
                    }
                }
            };
        }

        protected override void InitBindings()
        {
            _listView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(ViewModel.Sections));
            // Gives the non-scrolling list its height from the view model, which sets how much
            // room it takes inside the outer ScrollView.
            _listView.SetBinding(HeightRequestProperty, nameof(ViewModel.ListHeight));
            _image.SetBinding(Image.SourceProperty, nameof(ViewModel.ImageUrl));
            _titleLabel.SetBinding(Label.TextProperty, nameof(ViewModel.LocationTitle));
        }
    }
}
