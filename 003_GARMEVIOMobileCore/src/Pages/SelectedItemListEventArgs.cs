/*
 * Event data carrying a list of item summary models.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Mobile.Core.ViewModels;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class SelectedItemListEventArgs : EventArgs
    {
        public List<GARMEVIO.Mobile.Core.DataModels.ItemSummaryMiniModel> Items { get; set; }
    }
}
