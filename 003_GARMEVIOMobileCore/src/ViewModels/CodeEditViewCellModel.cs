using System;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// A row whose code (barcode or RFID) can be typed in place or filled by a scan while its entry
    /// has focus (CodeEditViewCell).
    /// </summary>
    public class CodeEditViewCellModel : FormRowViewCellModel
    {
        public event EventHandler ShouldFocusEntry;
        public event EventHandler<string> ShouldTryFillCode;

        public double SmallLineLength { get; set; }
        public double FullLineLength { get; set; }

        public bool IsBarcode => ItemCellType == ItemDetailCellType.Barcode || ItemCellType == ItemDetailCellType.Rfid;

        /// <summary>
        /// The scan button shows only while editing.
        /// </summary>
        public bool ShowBarcodeScanIcon => EditingCell && IsBarcode;

        protected override void OnEditingCellChanged()
        {
            OnPropertyChanged(nameof(ShowBarcodeScanIcon));
        }

        /// <summary>
        /// The entry lost focus: its text is the new value.
        /// </summary>
        public void InvokeFinishedEntry(string text)
        {
            Value = text;
        }

        /// <summary>
        /// The scan button focuses the entry, so the next scan fills it.
        /// </summary>
        public void ClickedScanIcon()
        {
            ShouldFocusEntry?.Invoke(this, EventArgs.Empty);
        }

        public static new CodeEditViewCellModel CreateFromItemDetail(ItemDetailCellType cellType, string value, ItemDetailSection section)
        {
            return new CodeEditViewCellModel
            {
                ItemCellType = cellType,
                Label = cellType.ToEnumText(),
                Value = value,
                GroupedBy = section.ToEnumText()
            };
        }
    }
}
