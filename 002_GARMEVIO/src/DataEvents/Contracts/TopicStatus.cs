/*
 * Health snapshot for one change-data-capture source. It holds the instance, source and capture
 * table names, record counts, the latest transaction times, gaps in seconds between those times,
 * and recent record rates.
 */
using System;

namespace GARMEVIO.DataEvents.Contracts;

public class TopicStatus
{
    public string InstanceName { get; set; } = null!;
    public string SourceTableName { get; set; } = null!;
    public string CaptureTableName { get; set; } = null!;
    public int CaptureTableRecordCount { get; set; }
    public int TopicRecordCount { get; set; }
    public int UnprocessedRecordCount { get; set; }

    /// <summary>
    /// LastCdcTransaction is required, while the topic times are nullable, so a topic with no
    /// transactions yet can still be reported.
    /// </summary>
    public DateTime LastCdcTransaction { get; set; }
    public DateTime? LastTopicTransaction { get; set; }
    public DateTime? LastTopicProcessedTransaction { get; set; }

    public double? SecondsAfterLastCdcTransaction { get; set; }
    public double? SecondsAfterLastProcessedTransaction { get; set; }

    public double? SecondsAfterTopicMaxTransaction { get; set; }
    public double? SecondsBetweenCdcAndTopicMax { get; set; }
    public double? SecondsBetweenCdcAndTopicProcessed { get; set; }
    public double? SecondsBetweenTopicMaxAndProcessed { get; set; }

    /// <summary>
    /// The four rates cover the last minute, hour, four hours and day; they are non-nullable
    /// doubles that default to zero.
    /// </summary>
    public double CdcTransactionRecordRateLastMinute { get; set; }
    public double CdcTransactionRecordRateLastHour { get; set; }
    public double CdcTransactionRecordRateLast4Hours { get; set; }
    public double CdcTransactionRecordRateLast24Hours { get; set; }
}
