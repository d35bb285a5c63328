/*
 * Lists items restricted to one entity, chosen by filterType and id, with an optional
 * positive-quantity flag and customizer passed to the view model. The other constructor values go
 * both to the ItemListingPage base and into fields here, so the item detail page opened from
 * ItemInfoClicked receives the same express check-in, page name, ticket, pick line and model
 * context.
 */
using System;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Pages.Tools;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class FilteredItemsListingPage : ItemListingPage
    {
        private readonly EntityType _filterType;
        private readonly Guid _id;
        /// <summary>
        /// Null passes no choice on positive quantities through to the view model.
        /// </summary>
        private readonly bool? _onlyPositiveQuantities;
        private readonly bool _isExpressCheckIn;
        private readonly string _pageName;
        private readonly Guid _ticketId;
        private readonly Guid _toPickLineId;
        private readonly Guid _modelId;

        private readonly IItemSearchCustomizer _customizer;

        public FilteredItemsListingPage(EntityType filterType, Guid id, bool? onlyPositiveQuantities = null,
            bool isExpressCheckIn = false, string pageName = "", Guid ticketId = default(Guid),
            Guid toPickLineId = default(Guid), Guid modelId = default(Guid),
            IItemSearchCustomizer customizer = null) : base(isExpressCheckIn, pageName, ticketId, toPickLineId, modelId, customizer)
        {
            _filterType = filterType;
            _id = id;
            _onlyPositiveQuantities = onlyPositiveQuantities;
            _isExpressCheckIn = isExpressCheckIn;
            _pageName = pageName;
            _ticketId = ticketId;
            _toPickLineId = toPickLineId;
            _modelId = modelId;
            _customizer = customizer;
            // Runs after every field is assigned, because Init builds the view model from those
            // fields.
            InitBase();
        }
        private FilteredItemslListingViewModel ViewModel => BindingContext as FilteredItemslListingViewModel;
        public override void Init()
        {
            BindingContext = new FilteredItemslListingViewModel(_filterType, _id, _onlyPositiveQuantities, _customizer);
        }

        protected override void InitBindings()
        {
            base.InitBindings();

            ViewModel.ItemInfoClicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    // e.Value is converted to an item type for the detail page, which also
                    // receives the context captured by this page's constructor.
                    await NavigateTo(new ItemDetailPage(e.Id, e.Value.ToItemType(), false, false, _isExpressCheckIn, _pageName, _ticketId, _toPickLineId, _modelId, _customizer));
                    AppInfo.FinishedNavProcess();
                }
            };
        }
    }
}
