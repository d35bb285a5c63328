using System;

namespace GARMEVIO.CustomReports.Contracts;

/// <summary>
/// Schedule as edited in the client form. Checkbox and UseRecordCount values are strings, not
/// bools, so parse them before use. Times of day are minutes after midnight, so 90 means 01:30. The
/// time fields are double here, while the view uses int, so round when converting. Only the time
/// field matching Frequency applies. RecordCountGreaterThan is read only when UseRecordCount is
/// set. MonthlyDayAbsolute is a day number of the month.
/// </summary>
public class ReportScheduleDto
{
    /// <summary>
    /// Gets or sets the timezone Id.
    /// </summary>
    public string? TimezoneId { get; set; }

    /// <summary>
    /// The string value which indicates User Group value.
    /// </summary>
    public string? UserGroupValue { get; set; }

    /// <summary>
    /// The integer value which indicates the User Group type.
    /// </summary>
    public int? UserGroupType { get; set; }

    /// <summary>
    ///The guid value which contains Report Id.
    /// </summary>
    public Guid? ReportId { get; set; }

    /// <summary>
    ///The string value which specifies the Format Type.
    /// </summary>
    public string? Format { get; set; }

    /// <summary>
    ///The string value which indicates how frequently the report is generated.
    /// </summary>
    public string? Frequency { get; set; }

    /// <summary>
    ///The string value which indicates whether report scheduled on Monday or not.
    /// </summary>
    public string? CheckboxMonday { get; set; }

    /// <summary>
    ///The string value which indicates whether report scheduled  on Tuesday or not.
    /// </summary>
    public string? CheckboxTuesday { get; set; }

    /// <summary>
    ///The string value which indicates whether report scheduled on Wednesday or not.
    /// </summary>
    public string? CheckboxWednesday { get; set; }

    /// <summary>
    ///The string value which indicates whether report scheduled on Thursday or not.
    /// </summary>
    public string? CheckboxThursday { get; set; }

    /// <summary>
    ///The string value which indicates whether report scheduled on Friday or not.
    /// </summary>
    public string? CheckboxFriday { get; set; }

    /// <summary>
    ///The string value which indicates whether report scheduled on Saturday or not.
    /// </summary>
    public string? CheckboxSaturday { get; set; }

    /// <summary>
    ///The string value which indicates whether report scheduled on Sunday or not.
    /// </summary>
    public string? CheckboxSunday { get; set; }

    /// <summary>
    /// The weekly report time.
    /// </summary>
    public double? WeeklyTimeOfDayInMinutes { get; set; }

    /// <summary>
    /// The daily report time.
    /// </summary>
    public double? DailyTimeOfDayInMinutes { get; set; }

    /// <summary>
    /// The monthly report time.
    /// </summary>
    public double? MonthlyTimeOfDayInMinutes { get; set; }

    /// <summary>
    /// The string value which indicates whether the record count condition is used.
    /// </summary>
    public string? UseRecordCount { get; set; }

    /// <summary>
    /// The integer value which indicates user can select reports schedule based on number of records.
    /// </summary>
    public int? RecordCountGreaterThan { get; set; }

    /// <summary>
    /// Gets or sets the day of the month for the monthly report.
    /// </summary>
    public int? MonthlyDayAbsolute { get; set; }
}
