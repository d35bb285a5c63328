/*
 * Holds the filter choices made before a wireless tag scan: a minimum signal strength that starts
 * at 25, and a manufacturer. Each setter raises a change notification only when the value really
 * changes. The manufacturer list is built as one radio button per enum value, and the button for
 * the current choice starts checked.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Mobile.Core.Enums;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class WirelessScanFiltersViewModel : BaseViewModel
    {
		/// <summary>
		/// Sets the page title, then logs an Open action through LogAction's default argument.
		/// </summary>
		internal override void Init()
		{
            Title = "Scan For Tags";
            LogAction();
        }


	    internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
	    {
		    Log(nameof(WirelessScanFiltersViewModel), type, message);
	    }

		public int MinSignalStrength
        {
            get => _MinSignalStrength;
            set
            {
                // Returning early on an equal value avoids redundant PropertyChanged events.
                if (_MinSignalStrength == value)
                    return;

                _MinSignalStrength = value;
				OnPropertyChanged(nameof(MinSignalStrength));
            }
        }
        private int _MinSignalStrength = 25;

        public TagMfgFilter Manufacturer
        {
            get => _Manufacturer;
            set
            {
                if (_Manufacturer == value)
                    return;

                _Manufacturer = value;
				OnPropertyChanged(nameof(Manufacturer));
            }
        }
        /// <summary>
        /// Starts at the enum's default (zero) value.
        /// </summary>
        private TagMfgFilter _Manufacturer;


        public List<View> ManufacturerOptions()
        {
			var options = new List<View>();

            // Enum.GetValues yields the values in ascending numeric order, so that is the button
            // order.
            foreach (var value in Enum.GetValues(typeof(TagMfgFilter)))
            {
                // Sharing GroupName makes the buttons mutually exclusive.
                options.Add(new RadioButton()
                {
                    TextColor = AppInfo.Material.Colour.PrimaryDark,
                    Content = value.ToString(),
                    IsChecked = Manufacturer == (TagMfgFilter)value,
                    Value = value,
                    GroupName = "MfgOptions",
                    FontSize = 20,
                    BackgroundColor = Color.Transparent
                });
            }

			return options;
		}
	}
}
