/*
 * Frequency schedules are saved and read through blocking methods, each with a Task-returning twin
 * taking the same parameters. Saving returns a Guid and reading takes a Guid schedule id. The two
 * text loaders take only an int and no Principal.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.SafetyPlan.Contracts
{
    public interface IFrequencyService
    {
        Guid SaveFrequency(Principal p, FrequencyDto frequency);
        Task<Guid> SaveFrequencyAsync(Principal p, FrequencyDto frequency);

        /// <summary>
        /// Get frequency info to show in forms Crud pages
        /// </summary>
        /// <param name="p">principle</param>
        /// <param name="frequencyScheduleId">FrequencyScheduleId</param>
        FrequencyDto GetFrequency(Principal p, Guid frequencyScheduleId);
        Task<FrequencyDto> GetFrequencyAsync(Principal p, Guid frequencyScheduleId);

        string LoadDays(int patternDaysOfWeek);
        Task<string> LoadDaysAsync(int patternDaysOfWeek);

        string LoadMonths(int patternDaysOfWeek);
        Task<string> LoadMonthsAsync(int patternDaysOfWeek);
    }
}
