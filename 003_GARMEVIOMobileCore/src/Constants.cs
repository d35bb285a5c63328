/*
 * Holds the record type names for pick tickets, transfers and requisitions as shared string
 * constants.
 */
namespace GARMEVIO.Mobile.Core {
    public class Constants {
        public const string RecordTypePickTicket = "PickTicket";
        public const string RecordTypeTransfer = "Transfer";
        public const string RecordTypeRequisition = "Requisition";
    }
}
