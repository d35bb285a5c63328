/*
 * Shows one purchase order line from its binding context and re-raises its button clicks as
 * ReceiveItems or ViewItems events carrying that line. Each binding context change sets which
 * buttons are enabled and whether the received stamp shows.
 */
using System;
using GARMEVIO.Mobile.Core.DataModels.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class POLineTemplate : ContentView
    {
        public event EventHandler<PurchaseOrderLineModel> ReceiveItems;
        public event EventHandler<PurchaseOrderLineModel> ViewItems;

        public POLineTemplate()
        {
            InitializeComponent();
        }

        private void ReceiveClicked(object sender, EventArgs e)
        {
            var po = BindingContext as PurchaseOrderLineModel;
            // A binding context that is not a PurchaseOrderLineModel gives subscribers null; the
            // sender is the clicked control, not this view.
            ReceiveItems?.Invoke(sender, po);
        }

        private void ViewReceivedClicked(object sender, EventArgs e)
        {
            var po = BindingContext as PurchaseOrderLineModel;
            ViewItems?.Invoke(sender, po);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var po = BindingContext as PurchaseOrderLineModel;
            // Any other context, including null, leaves the controls' previous state unchanged.
            if(po != null)
            {
                viewButton.IsEnabled = po.CanView;
                receiveButton.IsEnabled = po.CanReceive;
                receivedItemStamp.IsVisible = !po.CanReceive;
            }
        }
    }
}
