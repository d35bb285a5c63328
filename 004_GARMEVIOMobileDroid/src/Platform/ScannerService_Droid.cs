/*
 * Adds a broadcast-driven barcode reader to the TSL scanner service. Open and close requests go
 * out as broadcasts. A BroadcastReceiver listens for decoded data, request results and status
 * callbacks, and forwards decoded barcodes through InvokeBarcodeScanned. UpdateDevices,
 * GetConnectionManager and Enable register the receiver and open the reader. SleepDevice and
 * Disable close it and unregister. The _isRegistered flag makes both directions idempotent, so
 * repeated calls neither subscribe twice nor unregister twice.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using TechnologySolutions.Rfid.AsciiProtocol.Extensions;
using GARMEVIO.Mobile.Core.Services;

namespace GARMEVIO.Mobile.Droid.Platform
{
    public class ScannerService_Droid : TslScannerService
    {
        private readonly Context _context;
        /// <summary>
        /// One receiver lives as long as this object, and its Success event is hooked and unhooked
        /// with each registration.
        /// </summary>
        private readonly EF500Receiver _receiver;
        private IntentFilter _filter;

        /// <summary>
        /// True between a RegisterReceiver and the next UnregisterReceiver. Both methods check it,
        /// so the receiver is never registered twice or unregistered while not registered.
        /// </summary>
        private bool _isRegistered;

        public ScannerService_Droid(Context context)
            : base()
        {
            _context = context;
            _receiver = new EF500Receiver();
            CreateIntentFilter();

            // A close request at construction, before any receiver is registered, leaves the
            // reader closed until a register call opens it.
            TurnOffScanner();
        }

        private void CreateIntentFilter()
        {
            // Subscribes to the four actions OnReceive handles: decoded data, request success,
            // request failure and status.
            _filter = new IntentFilter();
            _filter.AddAction(Constants.ACTION_BARCODE_CALLBACK_DECODING_DATA);
            _filter.AddAction(Constants.ACTION_BARCODE_CALLBACK_REQUEST_SUCCESS);
            _filter.AddAction(Constants.ACTION_BARCODE_CALLBACK_REQUEST_FAILED);
            _filter.AddAction(Constants.ACTION_BARCODE_CALLBACK_GET_STATUS);
        }

        /// <summary>
        /// Declared with new rather than override, so the registration runs only when the call is
        /// made through a ScannerService_Droid reference. A call through a TslScannerService-typed
        /// reference reaches the base method and skips it.
        /// </summary>
        public new async Task<ObservableCollection<INamedReader>> UpdateDevices()
        {
            RegisterReceiver();
            return await base.UpdateDevices();
        }

        public new IReaderConnectionManager GetConnectionManager()
        {
            RegisterReceiver();
            return base.GetConnectionManager();
        }

        public new void SleepDevice()
        {
            UnregisterReceiver();
            base.SleepDevice();
        }

        /// <summary>
        /// The base is enabled before the receiver is registered, and Disable reverses this by
        /// unregistering before the base is disabled.
        /// </summary>
        public override void Enable()
        {
            base.Enable();
            RegisterReceiver();
        }

        public override void Disable()
        {
            UnregisterReceiver();
            base.Disable();
        }

        

        private void RegisterReceiver()
        {
            if (_isRegistered)
            {
                return;
            }

            // Opens the reader, hooks Success and registers for broadcasts, then sets the flag
            // last.
            TurnOnScanner();
            _receiver.Success += Success;
            // On Android API 34 and later, registering a receiver for non-system broadcasts
            // without an exported or not-exported flag throws. Exported lets broadcasts sent by
            // other apps reach this receiver.
            if ((int)Build.VERSION.SdkInt < 34)
            {
                _context.RegisterReceiver(_receiver, _filter);
            }
            else 
            {
                _context.RegisterReceiver(_receiver, _filter, ReceiverFlags.Exported);
            }
            _isRegistered = true;
        }

        private void TurnOnScanner()
        {
            var openRequest = new Intent();
            openRequest.SetAction(Constants.ACTION_BARCODE_OPEN);
            // The sequence number in EXTRA_INT_DATA3 comes back in the REQUEST_SUCCESS callback,
            // where OnReceive uses it to tell an open reply (100) from a close reply (200).
            openRequest.PutExtra(Constants.EXTRA_INT_DATA3, (int)EF500Receiver.BarcodeSequence.Open);
            _context.SendBroadcast(openRequest);
        }

        private void UnregisterReceiver()
        {
            if (!_isRegistered)
            {
                // Already unregistered.
                return;
            }

            // Mirrors RegisterReceiver in reverse: it closes the reader, unhooks Success,
            // unregisters, then clears the flag.
            TurnOffScanner();
            _receiver.Success -= Success;

            _context.UnregisterReceiver(_receiver);
            _isRegistered = false;
        }

        private void TurnOffScanner()
        {
            var closeRequest = new Intent();
            closeRequest.SetAction(Constants.ACTION_BARCODE_CLOSE);
            closeRequest.PutExtra(Constants.EXTRA_INT_DATA3, (int)EF500Receiver.BarcodeSequence.Close);
            _context.SendBroadcast(closeRequest);
        }

        /// <summary>
        /// Relays the receiver's decoded text to the base class, which raises the scan to its
        /// listeners.
        /// </summary>
        private void Success(object sender, string barcode)
        {
            InvokeBarcodeScanned(sender, barcode);
        }

        /// <summary>
        /// Turns the reader's broadcasts into three outputs: a Success event carrying decoded text,
        /// an Error event, and a Status value tracked from request replies and status callbacks.
        /// </summary>
        public class EF500Receiver : BroadcastReceiver
        {
            /// <summary>
            /// Values sent with open and close requests and matched against the serial echoed back
            /// in request-success replies.
            /// </summary>
            public enum BarcodeSequence
            {
                Open = 100,
                Close = 200,
                GetStatus = 300,
                TriggerOn = 400,
                TriggerOff = 500

            }

            public enum EF500Status
            {
                Open,
                Close,
                TriggerOn
            }

            public event EventHandler<string> Success;

            /// <summary>
            /// Every failure branch raises this with a null Exception, so handlers learn only that
            /// a request failed, not which code caused it.
            /// </summary>
            public event EventHandler<Exception> Error;

            /// <summary>
            /// Starts as Close. It changes only on open or close success replies, use-timeout
            /// failures and status callbacks.
            /// </summary>
            public EF500Status Status { get; private set; }


            public EF500Receiver()
            {
                Status = EF500Status.Close;

            }

            public override void OnReceive(Context context, Intent intent)
            {
                string action = intent.Action;
                // The serial reads as 0 when the extra is absent, which matches no BarcodeSequence
                // value, so the success switch then leaves Status unchanged.
                var serial = intent.GetIntExtra(Constants.EXTRA_INT_DATA3, 0);

                if (action.Equals(Constants.ACTION_BARCODE_CALLBACK_DECODING_DATA))
                {
                    // Bytes are preferred and turned into text with Encoding.Default. The
                    // tw_barcode string extra is used only when the byte extra is absent, and when
                    // neither exists no event is raised.
                    var barcode = intent.GetByteArrayExtra(Constants.EXTRA_BARCODE_DECODING_DATA);
                    if (barcode != null)
                    {
                        Success?.Invoke(this, Encoding.Default.GetString(barcode));
                    }
                    else
                    {
                        var decodeData = intent.GetStringExtra(Constants.EXTRA_TW_BARCODE);
                        if (decodeData != null)
                        {
                            Success?.Invoke(this, decodeData);
                        }
                    }
                }
                else if (action.Equals(Constants.ACTION_BARCODE_CALLBACK_REQUEST_SUCCESS))
                {
                    // Example: a reply with serial 100 sets Open and one with 200 sets Close. Any
                    // other serial leaves Status as it was.
                    switch (serial)
                    {
                        case (int)BarcodeSequence.Open:
                            Status = EF500Status.Open;
                            break;
                        case (int)BarcodeSequence.Close:
                            Status = EF500Status.Close;
                            break;
                    }
                }
                else if (action.Equals(Constants.ACTION_BARCODE_CALLBACK_REQUEST_FAILED))
                {
                    // A missing code reads as 0, which is not one of the listed codes and falls to
                    // the final else. Every branch raises Error, and only the use-timeout code
                    // (-7) also sets Status to Close.
                    var errCode = intent.GetIntExtra(Constants.EXTRA_INT_DATA2, 0);

                    if (errCode == Constants.ERROR_BARCODE_DECODING_TIMEOUT)
                    {
                        Error?.Invoke(this, null);
                    }
                    else if (errCode == Constants.ERROR_NOT_SUPPORTED)
                    {
                        Error?.Invoke(this, null);
                    }
                    else if (errCode == Constants.ERROR_BARCODE_ERROR_USE_TIMEOUT)
                    {
                        Status = EF500Status.Close;
                        Error?.Invoke(this, null);
                    }
                    else
                    {
                        Error?.Invoke(this, null);
                    }
                }
                else if (action.Equals(Constants.ACTION_BARCODE_CALLBACK_GET_STATUS))
                {
                    // Maps status 0, 1 and 2 to Close, Open and TriggerOn. A missing extra reads
                    // as 0 and so sets Close, and any other value leaves Status unchanged.
                    var status = intent.GetIntExtra(Constants.EXTRA_INT_DATA2, 0);

                    switch (status)
                    {
                        case Constants.BARCODE_CLOSE:
                            Status = EF500Status.Close;
                            break;

                        case Constants.BARCODE_OPEN:
                            Status = EF500Status.Open;
                            break;

                        case Constants.BARCODE_TRIGGER_ON:
                            Status = EF500Status.TriggerOn;
                            break;
                    }
                }

            }
        }
        
        #region Constants

        /// <summary>
        /// Action strings, extra keys, status values and error codes exchanged with the reader
        /// through broadcasts. The actions must match exactly, because IntentFilter and OnReceive
        /// compare them verbatim.
        /// </summary>
        public class Constants
        {
            // For Sending
            public const string ACTION_BARCODE_OPEN = "kr.co.bluebird.android.bbapi.action.BARCODE_OPEN";
            public const string ACTION_BARCODE_CLOSE = "kr.co.bluebird.android.bbapi.action.BARCODE_CLOSE";
            public const string ACTION_BARCODE_SET_TRIGGER = "kr.co.bluebird.android.bbapi.action.BARCODE_SET_TRIGGER";
            public const string ACTION_BARCODE_SET_DEFAULT_PROFILE = "kr.co.bluebird.android.bbapi.action.BARCODE_SET_DEFAULT_PROFILE";
            public const string ACTION_BARCODE_SETTING_CHANGED = "kr.co.bluebird.android.bbapi.action.BARCODE_SETTING_CHANGED";

            // For Receiving
            public const string ACTION_BARCODE_CALLBACK_REQUEST_SUCCESS = "kr.co.bluebird.android.bbapi.action.BARCODE_CALLBACK_REQUEST_SUCCESS";
            public const string ACTION_BARCODE_CALLBACK_REQUEST_FAILED = "kr.co.bluebird.android.bbapi.action.BARCODE_CALLBACK_REQUEST_FAILED";
            public const string ACTION_BARCODE_CALLBACK_DECODING_DATA = "kr.co.bluebird.android.bbapi.action.BARCODE_CALLBACK_DECODING_DATA";

            // For MDM
            public const string ACTION_MDM_BARCODE_SET_SYMBOLOGY = "kr.co.bluebird.android.bbapi.action.MDM_BARCODE_SET_SYMBOLOGY";
            public const string ACTION_MDM_BARCODE_SET_MODE = "kr.co.bluebird.android.bbapi.action.MDM_BARCODE_SET_MODE";
            public const string ACTION_MDM_BARCODE_SET_DEFAULT = "kr.co.bluebird.android.bbapi.action.MDM_BARCODE_SET_DEFAULT";

            // For MDM Callback
            public const string ACTION_BARCODE_CALLBACK_DEFAULT_PROFILE_SETTING_COMPLETE = "kr.co.bluebird.android.bbapi.action.BARCODE_DEFAULT_PROFILE_SETTING_COMPLETE";

            public const string ACTION_BARCODE_GET_STATUS = "kr.co.bluebird.android.action.BARCODE_GET_STATUS";
            public const string ACTION_BARCODE_CALLBACK_GET_STATUS = "kr.co.bluebird.android.action.BARCODE_CALLBACK_GET_STATUS";

            // For Extra
            public const int BARCODE_CLOSE = 0;
            public const int BARCODE_OPEN = 1;
            public const int BARCODE_TRIGGER_ON = 2;

            public const string EXTRA_BARCODE_BOOT_COMPLETE = "EXTRA_BARCODE_BOOT_COMPLETE";
            public const string EXTRA_BARCODE_PROFILE_NAME = "EXTRA_BARCODE_PROFILE_NAME";
            public const string EXTRA_BARCODE_TRIGGER = "EXTRA_BARCODE_TRIGGER";
            public const string EXTRA_BARCODE_DECODING_DATA = "EXTRA_BARCODE_DECODING_DATA";
            public const string EXTRA_HANDLE = "EXTRA_HANDLE";
            public const string EXTRA_INT_DATA2 = "EXTRA_INT_DATA2";
            public const string EXTRA_STR_DATA1 = "EXTRA_STR_DATA1";
            /// <summary>
            /// Carries the request sequence number both ways: it is sent with open and close
            /// requests and read back as the serial in replies.
            /// </summary>
            public const string EXTRA_INT_DATA3 = "EXTRA_INT_DATA3";

            // ERROR CODE
            public const int ERROR_FAILED = -1; // failed
            public const int ERROR_NOT_SUPPORTED = -2; // not supported function
            public const int ERROR_NO_RESPONSE = -4;   // no response from internal module.
            public const int ERROR_BATTERY_LOW = -5;   // battery low, can't support barcode functionality.
            public const int ERROR_BARCODE_DECODING_TIMEOUT = -6;  // decoding timeout
            public const int ERROR_BARCODE_ERROR_USE_TIMEOUT = -7;  // Barcode use time limit, After the timeout, it can be turned off automatically
            public const int ERROR_BARCODE_ERROR_ALREADY_OPENED = -8;  // try open barcode reader, but barcode reader is already open

            // set msr reading timeout value
            public const int MDM_MSR_MODE__SET_READING_TIMEOUT = 0; // Timeout value when reading barcode

            public const string STATUS_CLOSE = "STATUS_CLOSE";
            public const string STATUS_OPEN = "STATUS_OPEN";
            public const string STATUS_TRIGGER_ON = "STATUS_TRIGGER_ON";

            /// <summary>
            /// Holds decoded text as a string and is read only when the byte-array extra is
            /// missing.
            /// </summary>
            public const string EXTRA_TW_BARCODE = "tw_barcode";
        }

        #endregion
    }
}
