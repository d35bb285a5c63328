/*
 * Holds a requisition ticket for list display. Its status lives in StatusStringRaw and is read and
 * written through StatusType using the ToRequisitionStatus and ToEnumText helpers. Text and Detail
 * expose the name-plus-number string and the status string.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class RequisitionTicketModel
    {
        public Guid? Id { get; set; }
        public string DeliverToName { get; set; }
        public Guid? DeliverToId { get; set; }
        public string DeliverFromName { get; set; }
        public Guid? DeliverFromId { get; set; }

        public int Number { get; set; }
        /// <summary>
        /// Example: DeliverToName "Yard" and Number 42 give "Yard 42", while a null name gives "
        /// 42".
        /// </summary>
        public string NameNumber => $"{DeliverToName} {Number}";
        public string Text => NameNumber;

        public DateTime? DueDate { get; set; }
        /// <summary>
        /// A null DueDate yields null; otherwise the date is formatted as an abbreviated month,
        /// two-digit day and four-digit year in the current culture.
        /// </summary>
        public string DueDateString => DueDate == null ? null : $"Requested by: {DueDate.Value.ToString("MMM dd, yyyy")}";
        public string Detail => StatusString;

        public Guid? CostCodeId { get; set; }
        public string CostCodeName { get; set; }

        public Guid? CostCenterId { get; set; }
        public string CostCenterName { get; set; }

        public string Note { get; set; }
        public string StatusStringRaw { get; set; }
        public bool IsRequisitionRequestTicket { get; set; }

        public RequisitionStatus StatusType
        {
            get => StatusStringRaw.ToRequisitionStatus();
            set => StatusStringRaw = value.ToEnumText();
        }

        public List<RequisitionTicketItemModel> ItemList { get; set; }

        public string Image => "requisitions_icon.png";
        public string StatusString => $"Status: {StatusType.ToEnumText()}";
    }
}
