#region using

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

#endregion

namespace GARMEVIO.Service.Contracts
{
    public interface IMetersService
    {
        /// <summary>
        ///     Sets a new Meter Reading for specific item (model or asset).
        /// </summary>
        /// <returns>The ID of the new added meter</returns>
        Guid SetMeter(string meterLevel, Guid itemId, string orgId, Metrics.Contracts.Source source, DateTime createdOn, Guid? createdById, Guid? transactionId, MeterTransactionType? transactionTypeId, int ignoreUnchangedWindowHours);

        /// <summary>
        ///     Sets a new Meter Reading for specific item (model or asset).
        /// </summary>
        /// <returns>The ID of the new added meter</returns>
        Task<Guid> SetMeterAsync(string meterLevel, Guid itemId, string orgId, Metrics.Contracts.Source source, DateTime createdOn, Guid? createdById, Guid? transactionId, MeterTransactionType? transactionTypeId, int ignoreUnchangedWindowHours);

        /// <summary>
        ///     Sets a new Meter Reading for specific item (model or asset).
        /// </summary>
        /// <param name="transactionTypeId">Transaction Type (Work Order, Turn Form, etc)</param>
        /// <param name="transactionId">Transaction ID</param>
        /// <returns>The ID of the new added meter</returns>
        Guid SetMeterNoCreatedOn(string meterLevel, Guid itemId, string orgId, Metrics.Contracts.Source source, Guid? createdById, Guid? transactionId, MeterTransactionType? transactionTypeId);

        /// <summary>
        ///     Sets a new Meter Reading for specific item (model or asset).
        /// </summary>
        /// <param name="transactionTypeId">Transaction Type (Work Order, Turn Form, etc)</param>
        /// <param name="transactionId">Transaction ID</param>
        /// <returns>The ID of the new added meter</returns>
        Task<Guid> SetMeterNoCreatedOnAsync(string meterLevel, Guid itemId, string orgId, Metrics.Contracts.Source source, Guid? createdById, Guid? transactionId, MeterTransactionType? transactionTypeId);

        /// <summary>
        ///     Gets Meter Transactions for org (if itemId is null)
        ///     Gets Meter Transactions for both Models ans Assets (if itemId is null)
        ///     Gets Meter Transactions for Model only (if itemId is a Model ID)
        ///     Ges Meter Transactions for Asset only (if itemId is an Asset ID)
        /// </summary>
        /// <param name="orgId">Organization ID</param>
        /// <param name="itemId">Item Id (Model/Asset) or null for all items on org</param>
        /// <returns>Model/Assets with Meter Reading</returns>
        List<MeterTransactionDto> GetTransactions(string orgId, Guid? itemId);

        /// <summary>
        ///     Gets Meter Transactions for org (if itemId is null)
        ///     Gets Meter Transactions for both Models ans Assets (if itemId is null)
        ///     Gets Meter Transactions for Model only (if itemId is a Model ID)
        ///     Ges Meter Transactions for Asset only (if itemId is an Asset ID)
        /// </summary>
        /// <param name="orgId">Organization ID</param>
        /// <param name="itemId">Item Id (Model/Asset) or null for all items on org</param>
        /// <returns>Model/Assets with Meter Reading</returns>
        Task<List<MeterTransactionDto>> GetTransactionsAsync(string orgId, Guid? itemId);

        /// <summary>
        ///     Validate meters CSV data structure and content
        /// </summary>
        /// <param name="data">CSV data</param>
        /// <param name="orgId">Organization</param>
        /// <returns>
        ///     Meter CSV validation result
        /// </returns>
        MeterCsvValidationResult ValidateMeterCsvData(string orgId, string data);

        /// <summary>
        ///     Validate meters CSV data structure and content
        /// </summary>
        /// <param name="data">CSV data</param>
        /// <param name="orgId">Organization</param>
        /// <returns>
        ///     Meter CSV validation result
        /// </returns>
        Task<MeterCsvValidationResult> ValidateMeterCsvDataAsync(string orgId, string data);

        /// <summary>
        ///     Import meters
        /// </summary>
        /// <param name="orgId">Organization</param>
        /// <param name="dtos">List of Meter Import DTOs</param>
        void Import(string orgId, List<MeterImportDto> dtos);

        /// <summary>
        ///     Import meters
        /// </summary>
        /// <param name="orgId">Organization</param>
        /// <param name="dtos">List of Meter Import DTOs</param>
        Task ImportAsync(string orgId, List<MeterImportDto> dtos);

        /// <summary>
        ///  Gets the last meter readings updated on for all assets and models for the given item(s).
        /// </summary>
        /// <param name="orgId">Organization Id</param>
        /// <param name="itemId">List of Asset IDs to get date for.</param>
        List<MeterReadingDto> GetLastMeterReadings(string orgId, List<Guid> itemId);

        /// <summary>
        ///  Gets the last meter readings updated on for all assets and models for the given item(s).
        /// </summary>
        /// <param name="orgId">Organization Id</param>
        /// <param name="itemId">List of Asset IDs to get date for.</param>
        Task<List<MeterReadingDto>> GetLastMeterReadingsAsync(string orgId, List<Guid> itemId);
    }
}
