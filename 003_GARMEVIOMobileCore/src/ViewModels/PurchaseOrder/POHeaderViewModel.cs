using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels.PurchaseOrder
{
    /// <summary>
    /// The header of one purchase order (vendor, destination, shipping) for the PO detail page.
    /// </summary>
    public class POHeaderViewModel : BaseViewModel
    {
        readonly Guid? _purchaseOrderId;
        ReceivingService _receivingService;

        public POHeaderViewModel(Guid? purchaseOrderId = null)
        {
            _purchaseOrderId = purchaseOrderId;
            _receivingService = Resolver.Resolve<ReceivingService>();
            InitBase();
        }

        internal override void Init()
        {
            LogAction(LogActionType.Open);
            Title = "PO Detail";
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("POHeaderViewModel", type, message);
        }

        PurchaseOrderHeaderModel _poHeader;
        public PurchaseOrderHeaderModel POHeader
        {
            get => _poHeader;
            set
            {
                if (!SetProperty(ref _poHeader, value))
                    return;

                OnPropertyChanged(nameof(OrderDate));
                OnPropertyChanged(nameof(ExpectedDate));
                OnPropertyChanged(nameof(VendorCityStateZip));
                OnPropertyChanged(nameof(VendorContactNamePhone));
                OnPropertyChanged(nameof(DestinationCityStateZip));
            }
        }

        public string OrderDate => POHeader?.OrderDate.ToString("d");

        /// <summary>
        /// A missing expected date arrives as DateTimeOffset.MinValue and shows as blank.
        /// </summary>
        public string ExpectedDate => POHeader == null || POHeader.ExpectedDeliveryDate == DateTimeOffset.MinValue
            ? string.Empty
            : POHeader.ExpectedDeliveryDate.ToString("d");

        public string VendorCityStateZip => POHeader == null ? null : $"{POHeader.VendorCity}, {POHeader.VendorState} {POHeader.VendorZip}";

        public string VendorContactNamePhone => POHeader == null ? null : $"{POHeader.VendorContact} {POHeader.VendorContactPhone}";

        public string DestinationCityStateZip => POHeader == null ? null : $"{POHeader.DestinationEntityCity}, {POHeader.DestinationEntityState} {POHeader.DestinationEntityZip}";

        /// <summary>
        /// Loads the order's header; without an order id there is nothing to load.
        /// </summary>
        public async Task Refresh()
        {
            if (_purchaseOrderId == null)
                return;

            IsBusy = true;
            POHeader = await _receivingService.GetPurchaseOrderById(_purchaseOrderId.Value);
            IsBusy = false;
        }

        /// <summary>
        /// The id of the loaded order, or null while none is loaded.
        /// </summary>
        public Guid? GetPurchaseOrderId()
        {
            return POHeader?.PurchaseOrderId;
        }
    }
}
