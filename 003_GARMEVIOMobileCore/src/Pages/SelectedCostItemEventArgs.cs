/*
 * Event data for a selected cost center or cost code.
 */
using System;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class SelectedCostItemEventArgs : EventArgs
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public bool AllowSelectGlobalCostCodes { get; set; }
    }
}
