/*
 * Stores one user's notification settings in an org, with an optional location id. Most events get
 * three booleans: a Wants flag, an email flag and a BySMS flag. A few events carry only a plain
 * flag and a BySMS flag. DeliveryType, the verified SMS phone and the modification stamps sit
 * beside the flags.
 */
namespace GARMEVIO.Notifications.Contracts
{
    using System;

    public class NotificationPreferences {
        public Guid RecordId { get; set; }
        public string OrgId { get; set; }
        public Guid UserId { get; set; }
        /// <summary>
        /// Held as plain text; nothing on this type checks its format or ties it to the BySMS
        /// flags.
        /// </summary>
        public string VerifiedSMSPhone { get; set; }


        /// <summary>
        /// Wants flag for this event, paired with the email flag and the SMS flag just below. All
        /// booleans default to false, so a new instance opts into nothing until each flag is set.
        /// </summary>
        public bool WantsPickTicketCreatedNotification { get; set; }

        public bool PickTicketCreated { get; set; } //Email
        public bool PickTicketCreatedBySMS { get; set; }

        public bool WantsPickTicketCompletedNotification { get; set; }

        public bool PickTicketCompleted { get; set; } //Email
        public bool PickTicketCompletedBySMS { get; set; }

        public bool WantsTransferToCompletedNotification { get; set; }

        public bool TransferToCompleted { get; set; } //Email
        public bool TransferToCompletedBySMS { get; set; }

        public bool WantsTransferToLocationCompletedNotification { get; set; }

        public bool TransferToLocationCompleted { get; set; } //Email
        public bool TransferToLocationCompletedBySMS { get; set; }

        public bool WantsPickTicketRequestedNotification { get; set; }

        public bool PickTicketRequested { get; set; } //Email
        public bool PickTicketRequestedBySMS { get; set; }

        public bool WantsWorkOrderCreatedNotification { get; set; }

        public bool WorkOrderCreated { get; set; } //Email
        public bool WorkOrderCreatedBySMS { get; set; }

        public bool WantsServiceRequestCreatedNotification { get; set; }

        public bool ServiceRequestCreated { get; set; } //Email
        public bool ServiceRequestCreatedBySMS { get; set; }

        public bool WantsResponsiblePartyAssignedNotification { get; set; }

        public bool ResponsiblePartyAssigned { get; set; } //Email
        public bool ResponsiblePartyAssignedBySMS { get; set; }

        public bool WantsResponsiblePartyClearedNotification { get; set; }

        public bool ResponsiblePartyCleared { get; set; } //Email
        public bool ResponsiblePartyClearedBySMS { get; set; }

        public bool WantsReinstatedToolNotification { get; set; }

        public bool ReinstatedTool { get; set; } //Email
        public bool ReinstatedToolBySMS { get; set; }

        /// <summary>
        /// Unlike the events above, this email and SMS pair has no Wants flag named after it.
        /// </summary>
        public bool EmployeeSuperviseCertification { get; set; } //Email
        public bool EmployeeSuperviseCertificationBySMS { get; set; }

        /// <summary>
        /// Stands alone: no email or SMS flag carries this event's name.
        /// </summary>
        public bool WantsEmployeeCertificationExpiredNotification { get; set; }

        /// <summary>
        /// From here on, each Wants flag follows its email and SMS pair instead of coming before
        /// it, so match flags by name, not by position.
        /// </summary>
        public bool ToolsDueForReturnToday { get; set; } //Email
        public bool ToolsDueForReturnTodayBySMS { get; set; }

        public bool WantsToolsDueForReturnTodayNotification { get; set; }

        public bool ToolsPastDueForReturn { get; set; } //Email
        public bool ToolsPastDueForReturnBySMS { get; set; }

        public bool WantsToolsPastDueForReturnNotification { get; set; }

        public bool CompletedCalcs { get; set; } //Email
        public bool CompletedCalcsBySMS { get; set; }

        public bool WantsCompletedCalcsNotification { get; set; }

        /// <summary>
        /// Delivery channel as an enum, held beside the per-event email and SMS booleans; this type
        /// does nothing to reconcile the two.
        /// </summary>
        public NotificationMessageDeliveryType DeliveryType { get; set; }

        public DateTime ModifiedOn { get; set; }

        /// <summary>
        /// Null means no location id is attached; RecordId, OrgId and UserId are the identifiers
        /// that are always present.
        /// </summary>
        public Guid? LocationId { get; set; }

        /// <summary>
        /// A non-nullable Guid, so an unset value reads as Guid.Empty rather than null.
        /// </summary>
        public Guid ModifiedById { get; set; }

        public bool WantsApprovalNotification { get; set; }

        /// <summary>
        /// is active
        /// </summary>
        public bool ApprovalNotification { get; set; }

        /// <summary>
        /// is SMS going to be sent or not
        /// </summary>
        public bool ApprovalNotificationBySMS { get; set; }

        /// <summary>
        /// OutOfBounds, InBounds and RetiredTool each have a plain flag and a BySMS flag, but no
        /// Wants flag and no email marker.
        /// </summary>
        public bool OutOfBounds { get; set; }

        public bool OutOfBoundsBySMS { get; set; }

        public bool InBounds { get; set; }

        public bool InBoundsBySMS { get; set; }

        public bool RetiredTool { get; set; }

        public bool RetiredToolBySMS { get; set; }
    }
}
