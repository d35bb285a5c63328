using TechnologySolutions.Rfid.AsciiProtocol;
using TechnologySolutions.Rfid.AsciiProtocol.Commands;


namespace GARMEVIO.Mobile.Core.Services
{
    public class TranspondersMonitor : IAsciiCommandResponder
    {
        private TranspondersCommandBase transponderCommand;

        /// <summary>
        ///  Initializes a new instance of the TranspondersMonitor class.
        /// </summary>
        public TranspondersMonitor()
        {
            IsEnabled = true;
            // The inventory command serves here only to parse transponder lines arriving from the
            // reader; this class does not send it.
            transponderCommand = new InventoryCommand();
            transponderCommand.TransponderReceived += Transponders_TransponderReceived;
        }

        /// <summary>
        /// Occurs when a transponder is found by the reader.
        /// </summary>
        public event System.EventHandler<TransponderData> TransponderReceived;

        /// <summary>
        /// Gets or sets whether to handle transponders found by the hardware.
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Processes asynchronous lines received from the hardware.
        /// </summary>
        /// <param name="line">The transponder line received.</param>
        /// <param name="moreLinesAvailable">Set to true when an application should wait for additional lines before processing.</param>
        bool IAsciiCommandResponder.ProcessReceivedLine(IAsciiResponseLine line, bool moreLinesAvailable)
        {
            // Delegates to the command's responder; its result tells the caller whether the line
            // was consumed, so other responders may see it otherwise.
            return transponderCommand.Responder.ProcessReceivedLine(line, moreLinesAvailable);
        }

        #region EventHandling

        /// <summary>
        /// Raises <see cref="TransponderReceived"/>.
        /// </summary>
        /// <param name="transponder">The transponder data received.</param>
        protected virtual void OnTranspondersReceived(TransponderData transponder)
        {
            // Copying the delegate first keeps a concurrent unsubscribe from causing a null
            // reference between check and call.
            var handler = this.TransponderReceived;
            handler?.Invoke(this, transponder);
        }

        private void Transponders_TransponderReceived(object sender, TransponderDataEventArgs e)
        {
            // Unwraps the event args so subscribers receive the TransponderData itself.
            OnTranspondersReceived(e.Transponder);
        }

        #endregion


    }

}
