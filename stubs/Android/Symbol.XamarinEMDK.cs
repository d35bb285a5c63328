// Stand-in for Symbol.XamarinEMDK (Zebra's EMDK for Xamarin; Android only, not served here): a plain
// Zebra imager. The manager opens at once (OnOpened on the main thread); the scanner reports Idle
// when enabled and Waiting when a read is submitted, and a barcode arrives only when fed through
// Scanner.Device.Scan (by a test or the host) while a read is pending.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Symbol.XamarinEMDK.Barcode;
using Xamarin.Forms.Platform.Android;

namespace Symbol.XamarinEMDK
{
	public class EMDKResults : Java.Lang.Object
	{
		internal EMDKResults(STATUS_CODE statusCode)
		{
			StatusCode = statusCode;
		}

		public STATUS_CODE StatusCode { get; }

		public enum STATUS_CODE
		{
			Success,
			Failure
		}
	}

	public sealed class EMDKManager : Java.Lang.Object
	{
		BarcodeManager _barcodeManager;

		public interface IEMDKListener
		{
			void OnClosed();
			void OnOpened(EMDKManager p0);
		}

		public enum FEATURE_TYPE
		{
			Barcode
		}

		public static EMDKResults GetEMDKManager(Context context, IEMDKListener listener)
		{
			var manager = new EMDKManager();
			HeadlessPlatform.BeginInvokeOnMainThread(() => listener.OnOpened(manager));
			// Always gives Success here, and the listener is always told the manager opened; the
			// EMDK can return a failure status code instead.
			return new EMDKResults(EMDKResults.STATUS_CODE.Success);
		}

		public Java.Lang.Object GetInstance(FEATURE_TYPE featureType)
		{
			return _barcodeManager ?? (_barcodeManager = new BarcodeManager());
		}

		public void Release(FEATURE_TYPE featureType)
		{
			_barcodeManager = null;
		}

		public void Release()
		{
			_barcodeManager = null;
		}
	}
}

namespace Symbol.XamarinEMDK.Barcode
{
	public class BarcodeManager : Java.Lang.Object
	{
		public enum DeviceIdentifier
		{
			Default
		}

		public Scanner GetDevice(DeviceIdentifier deviceIdentifier)
		{
			return Scanner.Device;
		}
	}

	public class ScannerResults : Java.Lang.Object
	{
		ScannerResults(string description)
		{
			Description = description;
		}

		public static ScannerResults Success { get; } = new ScannerResults("Success");
		public static ScannerResults ScannerReadPending { get; } = new ScannerResults("A read is already pending");

		public string Description { get; }
	}

	public class ScannerException : Exception
	{
		public ScannerException(ScannerResults result) : base(result.Description)
		{
			Result = result;
		}

		public ScannerResults Result { get; }
	}

	public class ScanDataCollection : Java.Lang.Object
	{
		readonly IList<ScanData> _scanData;

		internal ScanDataCollection(IEnumerable<string> barcodes)
		{
			_scanData = barcodes.Select(b => new ScanData(b)).ToList();
		}

		/// <summary>
		/// Always Success in this stub, whatever the read; the EMDK's collection reports the
		/// outcome of the read that produced it.
		/// </summary>
		public ScannerResults Result => ScannerResults.Success;

		public IList<ScanData> GetScanData() => _scanData;

		public class ScanData : Java.Lang.Object
		{
			internal ScanData(string data)
			{
				Data = data;
			}

			public string Data { get; }
		}
	}

	public class StatusData : Java.Lang.Object
	{
		internal StatusData(ScannerStates state)
		{
			State = state;
		}

		public ScannerStates State { get; }

		public enum ScannerStates
		{
			Disabled,
			Idle,
			Waiting,
			Scanning,
			Error
		}
	}

	public class ScannerConfig : Java.Lang.Object
	{
		public SkipOnUnSupported SkipOnUnsupported { get; set; }
		public ScanParameters ScanParams { get; } = new ScanParameters();
		public ReaderParameters ReaderParams { get; } = new ReaderParameters();
		public DecoderParameters DecoderParams { get; } = new DecoderParameters();

		public enum SkipOnUnSupported
		{
			None
		}

		public enum PickList
		{
			Disabled,
			Enabled
		}

		public class ScanParameters
		{
			public bool DecodeLEDFeedback { get; set; }
		}

		public class ReaderParameters
		{
			public ReaderSpecificParameters ReaderSpecific { get; } = new ReaderSpecificParameters();
		}

		public class ReaderSpecificParameters
		{
			public ImagerSpecificParameters ImagerSpecific { get; } = new ImagerSpecificParameters();
		}

		public class ImagerSpecificParameters
		{
			public PickList PickList { get; set; }
		}

		public class DecoderParameters
		{
			public Code39Parameters Code39 { get; } = new Code39Parameters();
			public Code128Parameters Code128 { get; } = new Code128Parameters();
		}

		public class Code39Parameters
		{
			public bool Enabled { get; set; }
			public bool FullAscii { get; set; }
		}

		public class Code128Parameters
		{
			public bool Enabled { get; set; }
		}
	}

	public class Scanner : Java.Lang.Object
	{
		ScannerConfig _config = new ScannerConfig();

		/// <summary>The stand-in device's one imager.</summary>
		public static Scanner Device { get; } = new Scanner();

		public event EventHandler<DataEventArgs> Data;

		public event EventHandler<StatusEventArgs> Status;

		public bool IsEnabled { get; private set; }

		public bool IsReadPending { get; private set; }

		public void Enable()
		{
			IsEnabled = true;
			Status?.Invoke(this, new StatusEventArgs(new StatusData(StatusData.ScannerStates.Idle)));
		}

		public void Disable()
		{
			IsEnabled = false;
			IsReadPending = false;
			Status?.Invoke(this, new StatusEventArgs(new StatusData(StatusData.ScannerStates.Disabled)));
		}

		public void Read()
		{
			if (IsReadPending)
				throw new ScannerException(ScannerResults.ScannerReadPending);
			IsReadPending = true;
			Status?.Invoke(this, new StatusEventArgs(new StatusData(StatusData.ScannerStates.Waiting)));
		}

		public ScannerConfig GetConfig() => _config;

		public void SetConfig(ScannerConfig config) => _config = config;

		/// <summary>Barcodes under the trigger: with a read pending, Data carries them, then the scanner is Idle again.</summary>
		public void Scan(params string[] barcodes)
		{
			if (!IsEnabled || !IsReadPending)
				return;
			IsReadPending = false;
			Data?.Invoke(this, new DataEventArgs(new ScanDataCollection(barcodes)));
			Status?.Invoke(this, new StatusEventArgs(new StatusData(StatusData.ScannerStates.Idle)));
		}

		public class DataEventArgs : EventArgs
		{
			public DataEventArgs(ScanDataCollection p0)
			{
				P0 = p0;
			}

			public ScanDataCollection P0 { get; }
		}

		public class StatusEventArgs : EventArgs
		{
			public StatusEventArgs(StatusData p0)
			{
				P0 = p0;
			}

			public StatusData P0 { get; }
		}
	}
}
