/*
 * Declares reading and recording equipment hours per item Guid: the current single reading, the
 * full list of readings, saving one reading, and incrementing usage across many items at once.
 * Each operation has a blocking and an Async form.
 */
namespace GARMEVIO.Fleet.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IEquipmentHoursService
    {
        EquipmentHoursDto GetCurrentEquipmentHoursByItemId(GARMEVIO.Users.Client.Principal p, Guid itemId);

        Task<EquipmentHoursDto> GetCurrentEquipmentHoursByItemIdAsync(GARMEVIO.Users.Client.Principal p, Guid itemId);

        List<EquipmentHoursDto> GetEquipmentHoursListByItemId(GARMEVIO.Users.Client.Principal p, Guid itemId);

        Task<List<EquipmentHoursDto>> GetEquipmentHoursListByItemIdAsync(GARMEVIO.Users.Client.Principal p, Guid itemId);

        void SaveEquipmentHours(GARMEVIO.Users.Client.Principal p, EquipmentHoursDto equipmentHours);

        Task SaveEquipmentHoursAsync(GARMEVIO.Users.Client.Principal p, EquipmentHoursDto equipmentHours);

        /// <summary>
        /// Keys are item Guids and values the hours to add, so one call can cover many items and
        /// the Dictionary prevents duplicate items within a call.
        /// </summary>
        void IncrementEquipmentUsageHours(GARMEVIO.Users.Client.Principal p, Dictionary<Guid, double> itemsWithHours);

        Task IncrementEquipmentUsageHoursAsync(GARMEVIO.Users.Client.Principal p, Dictionary<Guid, double> itemsWithHours);
    }
}
