// Stand-in for TechnologySolutions.Rfid.AsciiProtocol (+ .Commands, .Extensions, .Connections; the TSL RFID reader
// library, not served here), as TslScannerService, its monitors and the reader pages call it.
// A plain stand-in device: the connection manager lists one stand-in reader (later, as discovery does), which can be
// connected; a SleepCommand puts it to sleep, which closes its connection. The reader sends
// nothing by itself; lines fed to it (StandInReader.Feed, by a test or the host) in the reader's ASCII form reach the
// commander's responders: "SW: single" / "SW: off" (trigger pulled / released), "EP: <epc>" (a transponder),
// "BC: <barcode>" (a barcode).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TechnologySolutions.Rfid.AsciiProtocol.Commands;
using TechnologySolutions.Rfid.AsciiProtocol.Connections;

namespace TechnologySolutions.Rfid
{
    // Only the namespace is named by callers (a using with nothing used from it).
    internal static class NamespaceMarker { }
}

namespace TechnologySolutions.Rfid.AsciiProtocol
{
    public enum TriState
    {
        NotSpecified,
        Yes,
        No
    }

    public enum AlertDuration
    {
        Default
    }

    public enum SwitchState
    {
        Released,
        Pulled
    }

    /// <summary>One line from the reader: a two-letter header, a colon and the value, e.g. "EP: 3000A1".</summary>
    public interface IAsciiResponseLine
    {
        string Header { get; }
        string Value { get; }
        string FullLine { get; }
    }

    public class AsciiResponseLine : IAsciiResponseLine
    {
        public AsciiResponseLine(string fullLine)
        {
            FullLine = fullLine ?? "";
            var colon = FullLine.IndexOf(':');
            Header = colon < 0 ? FullLine.Trim() : FullLine.Substring(0, colon).Trim();
            Value = colon < 0 ? "" : FullLine.Substring(colon + 1).Trim();
        }

        public string Header { get; }
        public string Value { get; }
        public string FullLine { get; }
    }

    public interface IAsciiCommandResponder
    {
        /// <summary>Returns true when the line was this responder's.</summary>
        bool ProcessReceivedLine(IAsciiResponseLine line, bool moreLinesAvailable);
    }

    /// <summary>The connection to a reader: lines arrive through ReceivedLine.</summary>
    public interface IAsciiSerialTransport
    {
        event EventHandler<string> ReceivedLine;
    }

    public interface IAsciiSerialTransportConsumer
    {
        IAsciiSerialTransport Transport { get; set; }
    }

    public class AsciiCommandResponse
    {
        public AsciiCommandResponse(bool isSuccessful)
        {
            IsSuccessful = isSuccessful;
        }

        public bool IsSuccessful { get; }
    }

    public abstract class AsciiCommandBase
    {
        public AsciiCommandResponse Response { get; internal set; }
    }

    public interface IAsciiCommander
    {
        void Execute<TCommand>(TCommand command) where TCommand : AsciiCommandBase;
    }

    /// <summary>Hands each line from its transport to its responders, in the order added, until one takes it.</summary>
    public class AsciiCommander : IAsciiCommander, IAsciiSerialTransportConsumer
    {
        private readonly List<IAsciiCommandResponder> _responders = new List<IAsciiCommandResponder>();
        private IAsciiSerialTransport _transport;

        public IAsciiSerialTransport Transport
        {
            get => _transport;
            set
            {
                if (_transport != null)
                    _transport.ReceivedLine -= OnReceivedLine;
                _transport = value;
                if (_transport != null)
                    _transport.ReceivedLine += OnReceivedLine;
            }
        }

        public void AddResponder(IAsciiCommandResponder responder)
        {
            lock (_responders) _responders.Add(responder);
        }

        /// <summary>Takes the readers' replies to commands ("OK:", "ER:").</summary>
        public void AddSynchronousResponder()
        {
            AddResponder(new SynchronousResponder());
        }

        /// <summary>A connected stand-in reader accepts every command; with no reader none succeeds.</summary>
        public void Execute<TCommand>(TCommand command) where TCommand : AsciiCommandBase
        {
            var reader = Transport as StandInReader;
            command.Response = new AsciiCommandResponse(reader != null);
            if (reader != null && command is SleepCommand)
                reader.Sleep();
            if (reader != null && command is VersionInformationCommand version)
            {
                version.SerialNumber = reader.SerialNumber;
                version.FirmwareVersion = reader.FirmwareVersion;
            }
        }

        private void OnReceivedLine(object sender, string line)
        {
            IAsciiCommandResponder[] responders;
            lock (_responders) responders = _responders.ToArray();
            var responseLine = new AsciiResponseLine(line);
            foreach (var responder in responders)
            {
                if (responder.ProcessReceivedLine(responseLine, false))
                    break;
            }
        }

        private sealed class SynchronousResponder : IAsciiCommandResponder
        {
            public bool ProcessReceivedLine(IAsciiResponseLine line, bool moreLinesAvailable)
                => line.Header == "OK" || line.Header == "ER";
        }
    }

    public class TransponderData
    {
        public TransponderData(string epc)
        {
            Epc = epc;
        }

        public string Epc { get; }
    }

    public class TransponderDataEventArgs : EventArgs
    {
        public TransponderDataEventArgs(TransponderData transponder)
        {
            Transponder = transponder;
        }

        public TransponderData Transponder { get; }
    }

    public class BarcodeEventArgs : EventArgs
    {
        public BarcodeEventArgs(string barcode)
        {
            Barcode = barcode;
        }

        public string Barcode { get; }
    }

    public class SwitchStateEventArgs : EventArgs
    {
        public SwitchStateEventArgs(SwitchState state)
        {
            State = state;
        }

        public SwitchState State { get; }
    }

    /// <summary>The configuration the library uses for the connected device.</summary>
    public class LibraryConfiguration
    {
        public static LibraryConfiguration Current { get; set; }

        public string SerialNumber { get; private set; }
        public Version FirmwareVersion { get; private set; }

        public static LibraryConfiguration ConfigurationForDevice(string serialNumber, Version firmwareVersion)
            => new LibraryConfiguration { SerialNumber = serialNumber, FirmwareVersion = firmwareVersion };
    }
}

namespace TechnologySolutions.Rfid.AsciiProtocol.Commands
{
    public class AbortCommand : AsciiCommandBase { }

    public class FactoryDefaultsCommand : AsciiCommandBase { }

    public class SleepCommand : AsciiCommandBase { }

    public class AlertCommand : AsciiCommandBase
    {
        public AlertDuration AlertDuration { get; set; }
        public TimeSpan MaxSynchronousWait { get; set; }
    }

    public class SwitchActionCommand : AsciiCommandBase
    {
        public TriState AsynchronousReportingEnabled { get; set; }
    }

    public class VersionInformationCommand : AsciiCommandBase
    {
        public string SerialNumber { get; internal set; }
        public string FirmwareVersion { get; internal set; }
    }

    /// <summary>Raises TransponderReceived for each "EP:" line its responder takes.</summary>
    public abstract class TranspondersCommandBase : AsciiCommandBase
    {
        protected TranspondersCommandBase()
        {
            Responder = new LineResponder("EP", value =>
                TransponderReceived?.Invoke(this, new TransponderDataEventArgs(new TransponderData(value))));
        }

        public event EventHandler<TransponderDataEventArgs> TransponderReceived;

        public IAsciiCommandResponder Responder { get; }
    }

    public class InventoryCommand : TranspondersCommandBase
    {
        public TriState UseAlert { get; set; }
    }

    /// <summary>Raises BarcodeReceived for each "BC:" line its responder takes.</summary>
    public class BarcodeCommand : AsciiCommandBase
    {
        public BarcodeCommand()
        {
            Responder = new LineResponder("BC", value => BarcodeReceived?.Invoke(this, new BarcodeEventArgs(value)));
        }

        public TriState UseAlert { get; set; }

        public event EventHandler<BarcodeEventArgs> BarcodeReceived;

        public IAsciiCommandResponder Responder { get; }
    }

    /// <summary>Reports the trigger from "SW:" lines: "off" is released, "single" or "double" pulled.</summary>
    public class SwitchAsynchronousResponder : IAsciiCommandResponder
    {
        public event EventHandler<SwitchStateEventArgs> SwitchStateChanged;

        public bool ProcessReceivedLine(IAsciiResponseLine line, bool moreLinesAvailable)
        {
            if (line.Header != "SW")
                return false;

            var state = string.Equals(line.Value, "off", StringComparison.OrdinalIgnoreCase) ? SwitchState.Released : SwitchState.Pulled;
            SwitchStateChanged?.Invoke(this, new SwitchStateEventArgs(state));
            return true;
        }
    }

    internal sealed class LineResponder : IAsciiCommandResponder
    {
        private readonly string _header;
        private readonly Action<string> _received;

        public LineResponder(string header, Action<string> received)
        {
            _header = header;
            _received = received;
        }

        public bool ProcessReceivedLine(IAsciiResponseLine line, bool moreLinesAvailable)
        {
            if (line.Header != _header)
                return false;
            _received(line.Value);
            return true;
        }
    }
}

namespace TechnologySolutions.Rfid.AsciiProtocol.Extensions
{
    public enum ReaderConnectionState
    {
        Disconnected,
        Connected,
        Closed
    }

    public interface INamedReader
    {
        string DisplayName { get; }
    }

    public interface IReaderConnectionManager
    {
        ReaderConnectionState ConnectionState { get; }
        INamedReader ConnectedReader { get; }
        IAsciiSerialTransport ConnectionTransport { get; }
        event EventHandler ConnectionStateChanged;
        Task<IEnumerable<INamedReader>> ListAvailableReadersAsync();
        Task ConnectAsync(INamedReader reader);
    }

    /// <summary>Lists the stand-in readers and connects one of them.</summary>
    public class ReaderConnectionManager : IReaderConnectionManager
    {
        /// <summary>The readers in range: one stand-in reader.</summary>
        public static IList<StandInReader> Readers { get; } = new List<StandInReader> { new StandInReader("Stand-in RFID Reader") };

        public ReaderConnectionState ConnectionState { get; private set; } = ReaderConnectionState.Disconnected;
        public INamedReader ConnectedReader { get; private set; }
        public IAsciiSerialTransport ConnectionTransport { get; private set; }

        public event EventHandler ConnectionStateChanged;

        /// <summary>As Bluetooth discovery does, the list comes later, not within the call.</summary>
        public async Task<IEnumerable<INamedReader>> ListAvailableReadersAsync()
        {
            await Task.Yield();
            return Readers.ToList();
        }

        /// <summary>As over Bluetooth, the connection completes later, not within the call.</summary>
        public async Task ConnectAsync(INamedReader reader)
        {
            if (!(reader is StandInReader standInReader) || !Readers.Contains(standInReader))
                throw new InvalidOperationException("Reader not available: " + reader?.DisplayName);

            await Task.Yield();

            standInReader.Slept -= OnSlept;
            standInReader.Slept += OnSlept;
            ConnectedReader = standInReader;
            ConnectionTransport = standInReader;
            ConnectionState = ReaderConnectionState.Connected;
            ConnectionStateChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnSlept(object sender, EventArgs e)
        {
            if (sender != ConnectedReader)
                return;
            ConnectedReader = null;
            ConnectionTransport = null;
            ConnectionState = ReaderConnectionState.Closed;
            ConnectionStateChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace TechnologySolutions.Rfid.AsciiProtocol.Connections
{
    /// <summary>A reader that sends only the lines fed to it.</summary>
    public class StandInReader : Extensions.INamedReader, IAsciiSerialTransport
    {
        public StandInReader(string displayName)
        {
            DisplayName = displayName;
        }

        public string DisplayName { get; }
        public string SerialNumber { get; set; } = "000000";
        public string FirmwareVersion { get; set; } = "1.0.0";

        public event EventHandler<string> ReceivedLine;

        /// <summary>Raised when a SleepCommand reaches the reader; its connection closes.</summary>
        public event EventHandler Slept;

        internal void Sleep() => Slept?.Invoke(this, EventArgs.Empty);

        /// <summary>Sends one line as the reader would, e.g. "SW: single", "EP: 3000A1", "SW: off", "BC: 12345".</summary>
        public void Feed(string line)
        {
            ReceivedLine?.Invoke(this, line);
        }
    }
}

namespace TechnologySolutions.Rfid.AsciiProtocol.Messages
{
    // Only the namespace is named by callers (an alias with nothing used from it).
    internal static class NamespaceMarker { }
}
