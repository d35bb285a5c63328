/*
 * Declares fuel transaction import and lookup. Raw CSV text goes to
 * ValidateFuelTransactionCsvData, rows typed as FuelTransactionImportCsv are imported, and
 * GetFuelTransactions returns that same row type, so imported and listed transactions share one
 * shape.
 */
namespace GARMEVIO.Fleet.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IFuelTransactionService
    {
        FuelTransactionCsvValidationResult ValidateFuelTransactionCsvData(GARMEVIO.Users.Client.Principal principal, string data);

        Task<FuelTransactionCsvValidationResult> ValidateFuelTransactionCsvDataAsync(GARMEVIO.Users.Client.Principal principal, string data);

        void ImportFuelTransaction(GARMEVIO.Users.Client.Principal principal, List<FuelTransactionImportCsv> transactionImportDto);

        Task ImportFuelTransactionAsync(GARMEVIO.Users.Client.Principal principal, List<FuelTransactionImportCsv> transactionImportDto);

        List<FuelTransactionImportCsv> GetFuelTransactions(GARMEVIO.Users.Client.Principal p);

        Task<List<FuelTransactionImportCsv>> GetFuelTransactionsAsync(GARMEVIO.Users.Client.Principal p);

        /// <summary>
        /// Returns the template as an IEnumerable rather than a List, so callers should not assume
        /// indexing or a count.
        /// </summary>
        IEnumerable<string> GetFuelTransactionTemplate(GARMEVIO.Users.Client.Principal principal);

        Task<IEnumerable<string>> GetFuelTransactionTemplateAsync(GARMEVIO.Users.Client.Principal principal);

        /// <summary>
        /// Looks up by item Guid and returns FuelTransactionEquipmentDto rows.
        /// </summary>
        List<FuelTransactionEquipmentDto> GetFuelTransactionsByItemNumer(GARMEVIO.Users.Client.Principal principal, Guid ItemId);

        Task<List<FuelTransactionEquipmentDto>> GetFuelTransactionsByItemNumerAsync(GARMEVIO.Users.Client.Principal principal, Guid ItemId);

        /// <summary>
        /// The transaction id is passed as a string here, not a Guid, and the result is a list of
        /// detail rows.
        /// </summary>
        List<FuelTransactionViewDetailDto> GetFuelTransactionViewDetail(GARMEVIO.Users.Client.Principal p, string fuelTransactionId);

        Task<List<FuelTransactionViewDetailDto>> GetFuelTransactionViewDetailAsync(GARMEVIO.Users.Client.Principal p, string fuelTransactionId);
    }
}
