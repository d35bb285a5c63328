using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.CustomReports.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Reporting.Contracts
{
    /// <summary>
    /// The type used for criteria junctions.
    /// </summary>
    public enum CriteriaJunctionType
    {
        /// <summary>
        /// Members have no explicit values, so And is 0, Or is 1 and None is 2.
        /// default(CriteriaJunctionType) is therefore And, not None. Inserting or reordering
        /// members changes the number each one maps to.
        /// </summary>
        And,
        Or,
        None
    }

    /// <summary>
    /// The type used for criteria operators.
    /// </summary>
    public enum CriteriaOperatorType
    {
        /// <summary>
        /// Values are implicit, so Equal is 0 and is also the default. None comes last at 9, after
        /// In at 8. Adding a member before None changes None's number.
        /// </summary>
        Equal,
        NotEqual,
        LessThan,
        GreaterThan,
        LessThanOrEqual,
        GreaterThanOrEqual,
        /// <summary>
        /// And and Or also appear in CriteriaJunctionType. The two enums are separate types with
        /// different numbering: here And is 6, there it is 0.
        /// </summary>
        And,
        Or,
        In,
        None
    }

    /// <summary>
    ///     Reporting Service contract.
    /// </summary>
    public interface IReportingService
    {
        /// <summary>
        ///     Get report data
        /// </summary>
        /// <param name="principal">User information</param>
        /// <param name="view">report type - list of reports is viewable in Reporting.ReportType enum</param>
        /// <param name="parameters">View:ViewParameter definitions</param>
        /// <param name="inClauses">View: IN stament definitions</param>
        /// <param name="sortOption">View: report sorting</param>
        /// <param name="keyValueParameters">Keyed values to supply in the report</param>
        /// <returns>DataSet containing report selection</returns>
        DataSet GetReportData(Principal principal, ReportType view, List<ViewParameter> parameters,
            List<InClauseViewParameter> inClauses, List<ViewParameter> sortOption,
            Dictionary<string, object> keyValueParameters);

        /// <summary>
        ///     Get report data asynchronously
        /// </summary>
        /// <param name="principal">User information</param>
        /// <param name="view">report type - list of reports is viewable in Reporting.ReportType enum</param>
        /// <param name="parameters">View:ViewParameter definitions</param>
        /// <param name="inClauses">View: IN stament definitions</param>
        /// <param name="sortOption">View: report sorting</param>
        /// <param name="keyValueParameters">Keyed values to supply in the report</param>
        /// <returns>DataSet containing report selection</returns>
        Task<DataSet> GetReportDataAsync(Principal principal, ReportType view, List<ViewParameter> parameters,
            List<InClauseViewParameter> inClauses, List<ViewParameter> sortOption,
            Dictionary<string, object> keyValueParameters);

        /// <summary>
        ///     Starts report data collection in a worker thread to be retrieved later
        /// </summary>
        /// <param name="principal">User information</param>
        /// <param name="view">report type - list of reports is viewable in Reporting.ReportType enum</param>
        /// <param name="parameters">View:ViewParameter definitions</param>
        /// <param name="inClauses">View: IN stament definitions</param>
        /// <param name="sortOption">View: report sorting</param>
        /// <param name="keyValueParameters">Keyed values to supply in the report</param>
        /// <returns></returns>
        Guid BeginGetReportData(Principal principal, ReportType view, List<ViewParameter> parameters, 
            List<InClauseViewParameter> inClauses, List<ViewParameter> sortOption, Dictionary<string, object> keyValueParameters);

        /// <summary>
        ///     Starts report data collection in a worker thread and returns immediately with a key to a future result set
        /// </summary>
        /// <param name="principal">User information</param>
        /// <param name="view">report type - list of reports is viewable in Reporting.ReportType enum</param>
        /// <param name="parameters">View:ViewParameter definitions</param>
        /// <param name="inClauses">View: IN stament definitions</param>
        /// <param name="sortOption">View: report sorting</param>
        /// <param name="keyValueParameters">Keyed values to supply in the report</param>
        /// <returns>Async id for the result</returns>
        Task<Guid> BeginGetReportDataAsync(Principal principal, ReportType view, List<ViewParameter> parameters,
            List<InClauseViewParameter> inClauses, List<ViewParameter> sortOption,
            Dictionary<string, object> keyValueParameters);

        /// <summary>
        /// begin a report and return a guid
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        Guid BeginGetReportData(ReportingCriteria criteria);

        /// <summary>
        /// begin a report asynchronously and return a guid
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        Task<Guid> BeginGetReportDataAsync(ReportingCriteria criteria);

        /// <summary>
        /// begin a report with parameters and return a guid
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        Guid BeginGetReportDataWithValues(ReportingCriteria criteria, List<string> values);

        /// <summary>
        /// begin a report with parameters asynchronously and return a guid
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        Task<Guid> BeginGetReportDataWithValuesAsync(ReportingCriteria criteria, List<string> values);

        /// <summary>
        /// return report header datatable object
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="currentStockpoint"></param>
        /// <returns></returns>
        DataTable GetReportHeaderInfo(string orgId, Guid currentStockpoint);

        /// <summary>
        /// return report header datatable object asynchronously
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="currentStockpoint"></param>
        /// <returns></returns>
        Task<DataTable> GetReportHeaderInfoAsync(string orgId, Guid currentStockpoint);

        /// <summary>
        /// return typed object model for report header information
        /// </summary>
        /// <param name="p"></param>
        /// <param name="currentStockpoint"></param>
        /// <returns></returns>
        ReportHeaderDto GetReportHeaderInfoDto(Principal p, Guid currentStockpoint);

        /// <summary>
        /// return report header dto asynchronously
        /// </summary>
        /// <param name="p"></param>
        /// <param name="currentStockpoint"></param>
        /// <returns></returns>
        Task<ReportHeaderDto> GetReportHeaderInfoDtoAsync(Principal p, Guid currentStockpoint);

        /// <summary>
        /// Returns a report by its guid
        /// </summary>
        /// <param name="reportId"></param>
        /// <param name="useListParameters"></param>
        /// <param name="useWorkSateParm"></param>
        /// <param name="useMultiSelectLists"></param>
        /// <returns></returns>
        ReportDefinitionDto GetReportDefinitionById(Guid reportId, bool useListParameters, bool useWorkSateParm,
            bool useMultiSelectLists);

        /// <summary>
        /// Returns a report by its guid asynchronously
        /// </summary>
        /// <param name="reportId"></param>
        /// <param name="useListParameters"></param>
        /// <param name="useWorkSateParm"></param>
        /// <param name="useMultiSelectLists"></param>
        /// <returns></returns>
        Task<ReportDefinitionDto> GetReportDefinitionByIdAsync(Guid reportId, bool useListParameters,
            bool useWorkSateParm, bool useMultiSelectLists);

        /// <summary>
        /// returns available reports with passed context
        /// </summary>
        /// <param name="context"></param>
        /// <param name="useListParameters"></param>
        /// <param name="useWorkSateParm"></param>
        /// <param name="useMultiSelectLists"></param>
        /// <returns></returns>
        List<ReportXRefDto> GetAvailableReports(string context, bool useListParameters, bool useWorkSateParm,
            bool useMultiSelectLists);

        /// <summary>
        /// returns available reports with passed context asynchronously
        /// </summary>
        /// <param name="context"></param>
        /// <param name="useListParameters"></param>
        /// <param name="useWorkSateParm"></param>
        /// <param name="useMultiSelectLists"></param>
        /// <returns></returns>
        Task<List<ReportXRefDto>> GetAvailableReportsAsync(string context, bool useListParameters, bool useWorkSateParm,
            bool useMultiSelectLists);

        /// <summary>
        /// returns report groups
        /// </summary>
        /// <param name="useListParameters"></param>
        /// <param name="useWorkSateParm"></param>
        /// <param name="useMultiSelectLists"></param>
        /// <returns></returns>
        List<ReportGroupDto> GetReportGroups(bool useListParameters, bool useWorkSateParm, bool useMultiSelectLists);

        /// <summary>
        /// returns report groups asynchronously
        /// </summary>
        /// <param name="useListParameters"></param>
        /// <param name="useWorkSateParm"></param>
        /// <param name="useMultiSelectLists"></param>
        /// <returns></returns>
        Task<List<ReportGroupDto>> GetReportGroupsAsync(bool useListParameters, bool useWorkSateParm,
            bool useMultiSelectLists);

        /// <summary>
        /// return all reports associated with a passed group
        /// </summary>
        /// <param name="group"></param>
        /// <param name="useListParameters"></param>
        /// <param name="useWorkSateParm"></param>
        /// <param name="useMultiSelectLists"></param>
        /// <returns></returns>
        List<ReportDefinitionDto> GetReportsByGroup(ReportGroupType group, bool useListParameters, bool useWorkSateParm,
            bool useMultiSelectLists);

        /// <summary>
        /// return all reports associated with a passed group asnychrously
        /// </summary>
        /// <param name="group"></param>
        /// <param name="useListParameters"></param>
        /// <param name="useWorkSateParm"></param>
        /// <param name="useMultiSelectLists"></param>
        /// <returns></returns>
        Task<List<ReportDefinitionDto>> GetReportsByGroupAsync(ReportGroupType group, bool useListParameters,
            bool useWorkSateParm, bool useMultiSelectLists);

        /// <summary>
        /// return all reports associated that are in a specified group
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="useListParameters"></param>
        /// <param name="useWorkSateParm"></param>
        /// <param name="useMultiSelectLists"></param>
        /// <returns></returns>
        List<ReportDefinitionDto> GetReportsByGroupId(Guid groupId, bool useListParameters, bool useWorkSateParm,
            bool useMultiSelectLists);

        /// <summary>
        /// Async counterpart of GetReportsByGroupId, taking the same group id and the same three
        /// list and work state flags.
        /// </summary>
        Task<List<ReportDefinitionDto>> GetReportsByGroupIdAsync(Guid groupId, bool useListParameters,
            bool useWorkSateParm, bool useMultiSelectLists);

        /// <summary>
        /// Begins the request to run the report on the remote server.
        /// </summary>
        /// <param name="principal">The user's principal information.</param>
        /// <param name="remoteReportParameters">The parameters used to define the report being generated remotely.</param>
        /// <returns>The identifier used to get the report file from the remote server.</returns>
        Guid BeginRunRemoteReport(Principal principal, RemoteReportParameters remoteReportParameters);

        /// <summary>
        /// Asynchronously begins the request to run the report on the remote server.
        /// </summary>
        /// <param name="principal">The user's principal information.</param>
        /// <param name="remoteReportParameters">The parameters used to define the report being generated remotely.</param>
        /// <returns>The identifier used to get the report file from the remote server.</returns>
        Task<Guid> BeginRunRemoteReportAsync(Principal principal, RemoteReportParameters remoteReportParameters);
    }

    /// <summary>
    ///     This enum defines the display modes available in the view designer
    /// </summary>
    public enum ReportDisplayControl
    {
        /// <summary>
        /// Values are implicit and start at AgeSelector = 0. Names keep their mixed casing ("rpt"
        /// prefixes) because an enum name is what ToString and name-based serialization produce.
        /// </summary>
        AgeSelector,
        ReportDatePlusOneDayPicker,
        rptCheckBox,
        rptComboBox,
        rptDateTimePicker,
        rptListBox,
        rptNonUserInfo,
        rptRadioSelector,
        rptTextBox,
        rptSearchList,
        rptMultiSelectListSearch
    }

    /// <summary>
    ///     Group types that are currently available
    /// </summary>
    public enum ReportGroupType
    {
        /// <summary>
        /// Billing is 0 and is what an unset ReportGroupType holds. Each later member is one higher
        /// in declaration order, so new groups belong at the end to keep existing numbers.
        /// </summary>
        Billing,
        BarCodeLabelsAndBadges,
        BrowserReports,
        ConsumableReports,
        ListReports,
        PurchasingReports,
        ServiceReports,
        ToolReports,
        TransferReports,
        TasksReports,
        FuelReports,
        WorkflowReports,
        UserActivityReports,
        CountVarianceReports
    }

    /// <summary>
    ///     list of report formats that can be returned by the reporting engine
    /// </summary>
    public enum ReportOutputFormat
    {
        /// <summary>
        /// Only HTML is pinned to 0; the rest count up from it. For example, PDF is 3, Excel is 7
        /// and Export is 15. A member inserted in the middle would shift every later format's
        /// number.
        /// </summary>
        HTML = 0,
        HTMLPaged,
        HTMLDrillDown,
        PDF,
        PDFEmbedFonts,
        Text,
        RTF,
        Excel,
        TIFF,
        PDFPrintUtil,
        PDFProtected,
        RTFLabels,
        TextSinglePage,
        Metafile,
        OpenXml,
        Export
    }

    /// <summary>
    ///     This enum indicates parameter types
    /// </summary>
    public enum ReportParameterType
    {
        /// <summary>
        /// Every value is written out, 0 through 7, so reordering these lines does not change any
        /// number. All is a plain value of 7. It is not a bitwise combination of the others.
        /// </summary>
        DesignerRequired = 0,
        Criteria = 1,
        ReportOption = 2,
        SwitchReport = 3,
        NonUser = 4,
        SortOption = 5,
        GroupOption = 6,
        All = 7
    }

    /// <summary>
    ///     List of reports available in this system
    /// </summary>
    public enum ReportType
    {
        /// <summary>
        /// Report numbers are explicit and not contiguous; for example 31, 43, 66 and 103 to 119
        /// are unused. Each report keeps its integer whatever members are added or removed
        /// elsewhere.
        /// </summary>
        ToolsByEmployeeReport = 30,
        EmployeeLabelsReport = 32,
        ToolsByLocationReport = 41,
        ToolsByDeptReport = 42,
        ToolActivityReport = 44,
        ToolAgingReport = 45,
        ToolCertificationReport = 46,
        ToolMeterReport = 47,
        ToolSummaryReport = 48,
        RetiredToolReport = 49,
        ProductCatalogReport = 50,
        CategoryListReport = 51,
        CertificationListReport = 52,
        ClassListReport = 53,
        CostCenterListReport = 54,
        CostCodeListReport = 55,
        CustomerListReport = 56,
        DepartmentListReport = 57,
        EmployeeListReport = 58,
        EmployeeTypeListReport = 59,
        ManufacturerListReport = 60,
        ShippingMethodListReport = 61,
        StatusCodeListReport = 62,
        UnitOfMeasureListReport = 63,
        VendorListReport = 64,
        TransferHistoryByLocation = 65,
        StatusCodeLabelReport = 67,
        BinLabelReport = 68,
        ConsumableCurrentInventoryReport = 69,
        ConsumableDetailReport = 70,
        ConsumableSummaryReport = 71,
        ConsumableUsageReport = 72,
        ConsumableCategoryReport = 73,
        PurchaseOrderSummaryReport = 74,
        PurchaseOrderDetailReport = 75,
        ReceivingTicketSummaryReport = 76,
        ReceivingTicketDetailReport = 77,
        PurchasesByModelIdReport = 78,
        ServiceTotalsByDateReport = 79,
        LocationListReport = 80,
        LocationLabelReport = 81,
        ReceiptsByModelIdReport = 82,
        VendorDiscrepancyReport = 83,
        ToolBrowserDetailReport = 86,
        MasterListBrowserReport = 87,
        TransferBrowserDetailReport = 88,
        PurchaseOrderBrowserReport = 89,
        ToolStockReport = 90,
        WorkOrderHistoryView = 96,
        ToolValuationReport = 98,
        ConsumableInventoryBrowserList = 99,
        PickTicketBrowserDetailReport = 100,
        TemplateDetailReport = 101,
        RequisitionDetailReport = 102,
        /// <summary>
        /// The job cost and billing reports come in blocks of ten: unposted job cost 120 to 129,
        /// unposted billing 130 to 139, posted job cost 140 to 149, posted billing 150 to 159.
        /// Within each block the same offset names the same variant, e.g. offset 0 is AllSummary
        /// and 6 is ToolsTransactionsRunDown.
        /// </summary>
        UnPostedJobCostAllSummary = 120,
        UnPostedJobCostToolsSummary = 121,
        UnPostedJobCostMaterialsSummary = 122,
        UnPostedJobCostAllDetail = 123,
        UnPostedJobCostToolsDetail = 124,
        UnPostedJobCostMaterialsDetail = 125,
        UnPostedJobCostToolsTransactionsRunDown = 126,
        UnPostedJobCostAllTransactions = 127,
        UnPostedJobCostToolsTransactions = 128,
        UnPostedJobCostMaterialsTransactions = 129,
        UnPostedBillingAllSummary = 130,
        UnPostedBillingToolsSummary = 131,
        UnPostedBillingMaterialsSummary = 132,
        UnPostedBillingAllDetail = 133,
        UnPostedBillingToolsDetail = 134,
        UnPostedBillingMaterialsDetail = 135,
        UnPostedBillingToolsTransactionsRunDown = 136,
        UnPostedBillingAllTransactions = 137,
        UnPostedBillingToolsTransactions = 138,
        UnPostedBillingMaterialsTransactions = 139,
        PostedJobCostAllSummary = 140,
        PostedJobCostToolsSummary = 141,
        PostedJobCostMaterialsSummary = 142,
        PostedJobCostAllDetail = 143,
        PostedJobCostToolsDetail = 144,
        PostedJobCostMaterialsDetail = 145,
        PostedJobCostToolsTransactionsRunDown = 146,
        PostedJobCostAllTransactions = 147,
        PostedJobCostToolsTransactions = 148,
        PostedJobCostMaterialsTransactions = 149,
        PostedBillingAllSummary = 150,
        PostedBillingToolsSummary = 151,
        PostedBillingMaterialsSummary = 152,
        PostedBillingAllDetail = 153,
        PostedBillingToolsDetail = 154,
        PostedBillingMaterialsDetail = 155,
        PostedBillingToolsTransactionsRunDown = 156,
        PostedBillingAllTransactions = 157,
        PostedBillingToolsTransactions = 158,
        PostedBillingMaterialsTransactions = 159,
        CostCenterJobCostTotals = 160,
        CostCenterBillingTotals = 161,
        CostCenterPostingSummary = 162,
        PostedCumulativeToolsCharges = 163,
        ReceivingTicketDetail = 166,
        ToolsByLocationDetail = 167,
        ServiceScheduleReport = 168,
        WarrantyStatusReport = 169,
        CountSheet = 170,
        WorkOrderChargesReportView = 171,
        ToolMeterExceptionReport = 172,
        RoiReport = 174,
        BillingComparisonReport = 175,
        InventoryReconciliationReport = 176,
        EmployeeCertificationReport = 178,
        VehicleInformationReport = 179,
        MaxCumulativeBillingSummary = 180,
        MaxCumulativeBillingDetail = 181,
        /// <summary>
        /// The "WithLists" reports (182 to 184) are separate values from ToolsByEmployeeReport
        /// (30), ToolsByLocationReport (41) and ToolsByLocationDetail (167). They are not flags
        /// added to those numbers.
        /// </summary>
        ToolsByEmployeeReportWithLists = 182,
        ToolsByLocationReportWithLists = 183,
        ToolsByLocationDetailWithLists = 184,
        InvoiceReport = 185,
        InvoiceWithRatesReport = 186,
        CountTicket = 187,
        WorkOrderPrint = 188,
        InventoryAdjustmentReport = 189,
        TasksReport = 190,
        TasksBrowserReport = 191,
        FuelTransactionUsageReport = 192,
        FuelCardUsageReport = 193,
        WirelessAssignmentException = 194,
        WirelessToolsLastScanLessThanSevenDays = 195,
        WirelessToolsLastScanGreaterThanSevenDays = 196,
        WorkflowBuilderReportDetails = 197,
        WorkflowBrowserReportDetails = 198,
        UserActivityReport = 199,
        EquipmentMeterReport = 200,
        EquipmentInformationReport = 201,
        CountVarianceReport = 202,
        OutOfBoundsReport = 203,
        CollaborationReport = 204
    }
}
