/*
 * Stores the user's permissions as one SQLite row of boolean columns, one per action, grouped by
 * area into view, create, edit or execute rights.
 */
using SQLite;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// The single row of the signed-in user's permissions, mapped from the server's permission ids.
    /// </summary>
    public class SqlUserPermission
    {
        /// <summary>
        /// SQLite assigns Id on insert. Every other column defaults to false, so a right that is
        /// never set reads as not granted.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public bool MoveItems { get; set; }
        public bool TransferItems { get; set; }
        public bool ChangeStatus { get; set; }
        public bool UpdateMeter { get; set; }
        public bool CreateItems { get; set; }
        public bool EditItems { get; set; }
        /// <summary>
        /// Verify tickets and count tickets each have a view right and a separate create right.
        /// </summary>
        public bool ViewVerify { get; set; }
        public bool CreateVerifyTicket { get; set; }
        public bool ViewCount { get; set; }
        public bool CreateCountTicket { get; set; }
        public bool ViewRequisitionsTickets { get; set; }
        public bool CreateRequisitionsTicket { get; set; }
        public bool CanViewRequisitions { get; set; }
        public bool CanEditRequisitions { get; set; }
        /// <summary>
        /// Pick tickets split viewing, editing and executing into three rights, as do service
        /// requests and the equipment usage log below.
        /// </summary>
        public bool CanViewPickTickets { get; set; }
        public bool CanEditPickTickets { get; set; }
        public bool CanExecutePickTickets { get; set; }
        /// <summary>
        /// Browsing purchase orders, viewing a purchase order ticket, and viewing or executing a
        /// receiving ticket are separate rights.
        /// </summary>
        public bool CanBrowsePurchaseOrders { get; set; }
        public bool CanViewPurchaseOrderTicket { get; set; }
        public bool CanViewReceivingTicket { get; set; }
        public bool CanExecuteReceivingTicket { get; set; }
        public bool CanViewServiceRequest { get; set; }
        public bool CanCreateServiceRequest { get; set; }
        public bool CanExecuteServiceRequest { get; set; }
        public bool CanViewCollaboration { get; set; }
        public bool CanCreateCollaboration { get; set; }
        public bool CanCreateToolsAndEquipment { get; set; }
        public bool CanCreateMaterialsAndConsumables { get; set; }
        public bool CanViewEquipmentUsageLog { get; set; }
        public bool CanCreateEquipmentUsageLog { get; set; }
        public bool CanExecuteEquipmentUsageLog { get; set; }
        public bool CanScanTormeTo { get; set; }
        public bool CanAddTormeTo { get; set; }
    }
}
