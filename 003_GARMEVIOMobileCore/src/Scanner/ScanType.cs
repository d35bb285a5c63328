/*
 * Distinguishes barcode from RFID scanning; Barcode is zero and so the default.
 */
namespace GARMEVIO.Mobile.Core.Scanner
{
	public enum ScanType
	{
		Barcode,
		Rfid
	}
}
