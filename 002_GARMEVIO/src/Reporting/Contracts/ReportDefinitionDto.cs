namespace GARMEVIO.Reporting.Contracts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    ///     Dto for report definitions.
    /// </summary>
    public class ReportDefinitionDto
    {
        /// <summary>
        ///     Gets or sets the report Alternates
        /// </summary>
        public List<ReportAlternateDto> Alternates { get; set; }

        /// <summary>
        ///     Gets or sets the Default Report XRef
        ///     This is used to store the XRef display name for the Alternates enum values
        /// </summary>
        public string DefaultReportContainer { get; set; }

        /// <summary>
        ///     Gets or sets the default report name.
        ///     This is used to store the XRef internal name for the Alternates enum values
        /// </summary>
        public string DefaultReportName { get; set; }

        /// <summary>
        ///     Gets or sets the Description value.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        ///     Gets or sets the DisplayOrder value.
        /// </summary>
        public int DisplayOrder { get; set; }

        /// <summary>
        ///     Gets or sets the Group value.
        /// </summary>
        public ReportGroupType Group { get; set; }

        /// <summary>
        ///     Gets or sets the GroupId value.
        /// </summary>
        public Guid GroupId { get; set; }

        /// <summary>
        ///     Gets or sets the report Parameters.
        /// </summary>
        public List<ReportParameter> Parameters { get; set; }

        /// <summary>
        ///     Gets or sets the parameter PreviewImageName value.
        /// </summary>
        public string PreviewImageName { get; set; }

        /// <summary>
        ///     Gets or sets the Report ReportId.
        /// </summary>
        public Guid ReportId { get; set; }

        /// <summary>
        ///     Gets or sets the report SortOptions.
        /// </summary>
        public List<ReportSortOption> SortOptions { get; set; }

        /// <summary>
        ///     Gets or sets the parameter Title value.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        ///     Gets or sets the parameter UserControl value.
        /// </summary>
        public string UserControl { get; set; }

        /// <summary>
        ///     Gets or sets the viewEnum
        /// </summary>
        public ReportType ViewEnum { get; set; }
    }
}
