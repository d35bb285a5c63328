/*
 * Scanner contract where barcode and RFID results arrive through events, while the methods list
 * readers, expose the connection manager and change device state.
 */
namespace GARMEVIO.Mobile.Core.Interfaces;

using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Scanner;
using TechnologySolutions.Rfid.AsciiProtocol.Extensions;

public interface IScannerService
{
	event EventHandler<ScannedBarcodeEventArgs> ScannedBarcode;
	event EventHandler<ScannedRfIdsEventArgs> ScannedRfids;

	/// <summary>
	/// Returns the readers as an observable collection.
	/// </summary>
	Task<ObservableCollection<INamedReader>> UpdateDevices();
	IReaderConnectionManager GetConnectionManager();
	void SleepDevice();
	void Disable();
	void Enable();
	void Initialize();
}
