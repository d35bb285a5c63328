/*
 * Declares fuel card maintenance: saving, listing by status, updating, deleting and checking
 * references, plus CSV import and lookup by card number. For import, ValidateFuelCardCsvData takes
 * raw CSV text and returns a validation result. GetFuelCardTemplate returns the template as a list
 * of strings. ImportFuelCard takes typed FuelCardImportDto rows rather than raw text.
 */
namespace GARMEVIO.Fleet.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IFuelCardsService
    {
        /// <summary>
        /// Save and Update both return a bool, while DeleteFuelCard returns nothing.
        /// </summary>
        bool SaveFuelCard(GARMEVIO.Users.Client.Principal p, FuelCardDto fuelCardsDto);

        Task<bool> SaveFuelCardAsync(GARMEVIO.Users.Client.Principal p, FuelCardDto fuelCardsDto);

        /// <summary>
        /// status is a plain int, so the contract puts no range on it.
        /// </summary>
        List<FuelCardDto> GetFuelCards(GARMEVIO.Users.Client.Principal p, int status);

        Task<List<FuelCardDto>> GetFuelCardsAsync(GARMEVIO.Users.Client.Principal p, int status);

        bool UpdateFuelCard(GARMEVIO.Users.Client.Principal p, FuelCardDto fuelCardsDto);

        Task<bool> UpdateFuelCardAsync(GARMEVIO.Users.Client.Principal p, FuelCardDto fuelCardsDto);

        void DeleteFuelCard(GARMEVIO.Users.Client.Principal p, Guid fuelCardId);

        Task DeleteFuelCardAsync(GARMEVIO.Users.Client.Principal p, Guid fuelCardId);

        /// <summary>
        /// Returns a bool for one card Guid, separate from DeleteFuelCard, which does not report a
        /// result.
        /// </summary>
        bool CheckFuelCardRef(GARMEVIO.Users.Client.Principal p, Guid fuelCardId);

        Task<bool> CheckFuelCardRefAsync(GARMEVIO.Users.Client.Principal p, Guid fuelCardId);

        FuelCardImportCsvValidationResult ValidateFuelCardCsvData(GARMEVIO.Users.Client.Principal principal, string data);

        Task<FuelCardImportCsvValidationResult> ValidateFuelCardCsvDataAsync(GARMEVIO.Users.Client.Principal principal, string data);

        List<string> GetFuelCardTemplate(GARMEVIO.Users.Client.Principal principal);

        Task<List<string>> GetFuelCardTemplateAsync(GARMEVIO.Users.Client.Principal principal);

        void ImportFuelCard(GARMEVIO.Users.Client.Principal principal, List<FuelCardImportDto> fuelcardImportDto);

        Task ImportFuelCardAsync(GARMEVIO.Users.Client.Principal principal, List<FuelCardImportDto> fuelcardImportDto);

        /// <summary>
        /// Returns a whole FuelCardDto found by card number, which is passed as a string.
        /// </summary>
        FuelCardDto GetFuelCardIdByCardNumber(GARMEVIO.Users.Client.Principal p, string cardNumber);

        Task<FuelCardDto> GetFuelCardIdByCardNumberAsync(GARMEVIO.Users.Client.Principal p, string cardNumber);
    }
}
