/*
 * Holds one scan history entry for display: the location's description and ID, the time of the
 * scan, and the list of item cards. Init sets the screen title and logs that the screen was
 * opened.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.ViewModels
{
	public class ScanHistoryItemListViewModel : BaseViewModel
	{
		#region Fields

		private string _locationDescription;
		private Guid? _locationID;
		private DateTimeOffset? _scannedOn;
		private List<CardViewCellModel> _items;

		#endregion

		#region Properties
		public string LocationDescription
		{
			get { return _locationDescription; }
			// Setters are internal, so only this assembly fills these values; setting an unchanged
			// value raises no event.
			internal set
			{
				if (string.Equals(_locationDescription, value, StringComparison.Ordinal))
				{
					return;
				}
				_locationDescription = value;
				OnPropertyChanged(nameof(LocationDescription));
			}
		}

		public Guid? LocationID
		{
			get { return _locationID; }
			internal set
			{
				if (_locationID == value)
				{
					return;
				}
				_locationID = value;
				OnPropertyChanged(nameof(LocationID));
			}
		}

		public DateTimeOffset? ScannedOn
		{
			get { return _scannedOn; }
			internal set
			{
				if (_scannedOn == value)
				{
					return;
				}
				_scannedOn = value;
				OnPropertyChanged(nameof(ScannedOn));
			}
		}

		public List<CardViewCellModel> Items
		{
			get { return _items; }
			internal set
			{
				// The list is compared by reference, so changing the same list in place raises no
				// notification. Assign a new list to refresh bindings.
				if (_items == value)
				{
					return;
				}
				_items = value;
				OnPropertyChanged(nameof(Items));
			}
		}

		#endregion

		#region Initialization

		internal override void Init()
		{
			Title = "Scan History";
			LogAction();
		}

		internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
		{
			Log("ScanHistoryItemListViewModel", type, message);
		}

		#endregion
	}
}
