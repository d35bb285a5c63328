namespace GARMEVIO.Reporting.Contracts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    ///     Dto for report group types.
    /// </summary>
    public class ReportGroupDto
    {
        /// <summary>
        ///     Gets or sets the DisplayInModule value.
        /// </summary>
        public bool DisplayInModule { get; set; }

        /// <summary>
        ///     Gets or sets the display name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        ///     Gets or sets the DisplayOrder value.
        /// </summary>
        public int DisplayOrder { get; set; }

        /// <summary>
        ///     Gets or sets the GroupId value.
        /// </summary>
        public Guid GroupId { get; set; }

        /// <summary>
        ///     Gets or sets the IconName value.
        /// </summary>
        public string IconName { get; set; }

        /// <summary>
        ///     Gets or sets the option flags.
        /// </summary>
        public int? Options { get; set; }

        /// <summary>
        ///     Gets or sets the Reports value.
        /// </summary>
        public List<ReportDefinitionDto> Reports { get; set; }
    }
}
