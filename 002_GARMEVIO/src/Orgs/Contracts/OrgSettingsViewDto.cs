using System;

namespace GARMEVIO.Orgs.Contracts
{
    /// <summary>
    /// Settings plus the logo bytes; the fields from OrgId down match OrgSettingDto.
    /// </summary>
    public class OrgSettingsViewDto
    {
        /// <summary>
        /// Raw image bytes for CompanyLogoId; null when there is no logo.
        /// </summary>
        public byte[] CompanyLogoImage { get; set; }

        public string OrgId { get; set; }
        public int? MaxLoginAttempts { get; set; }
        public int? LockOutPeriodMinutes { get; set; }
        public int? LockoutWindowMinutes { get; set; }
        public bool? AllowRememberMe { get; set; }
        public int? MinPasswordLength { get; set; }
        public Guid? CompanyLogoId { get; set; }
        /// <summary>
        /// Thresholds are in days and are kept as two separate values, yellow and red.
        /// </summary>
        public int ToolAgeYellowThresholdDays { get; set; }
        public int ToolAgeRedThresholdDays { get; set; }
        /// <summary>
        /// Null when the setting has not been chosen for the org.
        /// </summary>
        public bool? EnforceSystemNumbering { get; set; }
        public bool AutoAssignAssets { get; set; }
        public bool AllowLeadingCharacterBarcode { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public Guid? CreatedById { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }
        public Guid? ModifiedById { get; set; }
        /// <summary>
        /// Sets how duplicate numbers are handled when numbering.
        /// </summary>
        public NumberDuplicateSetting AllowNumberingDuplicates { get; set; }
        public byte DefaultMobileRequestPickStatus { get; set; }
        public string CustomerName { get; set; }

        public bool IsCustomer { get; set; }

        /// <summary>
        /// Indicates this is a sandbox used for training. Would prefix the org name with TRAINING
        /// in the login dialog.
        /// </summary>
        public bool IsTraining { get; set; }

        public Guid? UomId { get; set; }

        /// <summary>
        /// If set, field signatures will be mandatory in the mobile apps.
        /// </summary>
        public bool RequireFieldSignature { get; set; }

        /// <summary>
        /// A picked pick ticket will be auto converted to a pick ticket, if set to true.
        /// </summary>
        public bool AutoConvertToPickTicket { get; set; }

        public bool DisplayReplacementCostInMobile { get; set; }

        public bool RecalculatePercentsOnBaseRateChange { get; set; }

        /// <summary>
        /// GPS companies will have items (trucks/trailers) automatically transferred when
        /// gps tag (device/asset) is scanned and truck/trailer is not in stock.
        /// </summary>
        public bool AutoTransferGpsItems { get; set; }
        /// <summary>
        /// used for auto Transfer
        /// </summary>
        public int GracePeriodAutoTransferBlockScan { get; set; }
        /// <summary>
        /// used for manual transfer
        /// </summary>
        public int GracePeriodManualTransferBlockScan { get; set; }

        public bool EnableRequisitionBrowserWorkflow { get; set; }
    }
}
