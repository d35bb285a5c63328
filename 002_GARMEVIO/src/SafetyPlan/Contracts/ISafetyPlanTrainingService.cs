/*
 * Safety plan training records are handled through operations that each have a Task-returning
 * twin. Most take the caller's Principal, but GetSafetyTrainingById takes an orgId string instead.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.SafetyPlan.Contracts
{
    public interface ISafetyPlanTrainingService
    {
        /// <summary>
        /// Saving takes the training together with its FrequencyDto; SaveTraining further down
        /// takes the training alone.
        /// </summary>
        void SaveSafetyPlanTraining(Principal p, SafetyPlanTrainingDto safetyPlanTraining, FrequencyDto frequency);
        Task SaveSafetyPlanTrainingAsync(Principal p, SafetyPlanTrainingDto safetyPlanTraining, FrequencyDto frequency);
        List<SafetyPlanTrainingDto> GetSafetyPlansTraining(Principal p, Guid safetyPlanHeaderId);
        Task<List<SafetyPlanTrainingDto>> GetSafetyPlansTrainingAsync(Principal p, Guid safetyPlanHeaderId);
        void DeleteSafetyPlanTraining(Principal p, List<Guid> safetyplanTrainingIds);
        Task DeleteSafetyPlanTrainingAsync(Principal p, List<Guid> safetyplanTrainingIds);
        /// <summary>
        /// Takes the training id first and the plan header id second. Both are Guids, so swapping
        /// them still compiles.
        /// </summary>
        SafetyPlanTrainingDto GetSafetyPlanTrainingById(Principal p, Guid safetyplanTrainingId, Guid safetyPlanHeaderId);
        Task<SafetyPlanTrainingDto> GetSafetyPlanTrainingByIdAsync(Principal p, Guid safetyplanTrainingId, Guid safetyPlanHeaderId);
        bool CheckTrainingNameAlreadyExist(Principal principal, SafetyPlanTrainingDto safetyPlanTraining);
        Task<bool> CheckTrainingNameAlreadyExistAsync(Principal principal, SafetyPlanTrainingDto safetyPlanTraining);

        /// <summary>
        /// Takes an orgId string in place of a Principal, so a caller needs no Principal to fetch a
        /// training this way.
        /// </summary>
        SafetyPlanTrainingDto GetSafetyTrainingById(string orgId, Guid safetyplanTrainingId);
        Task<SafetyPlanTrainingDto> GetSafetyTrainingByIdAsync(string orgId, Guid safetyplanTrainingId);
        void SaveTraining(Principal p, SafetyPlanTrainingDto safetyPlanTraining);
        Task SaveTrainingAsync(Principal p, SafetyPlanTrainingDto safetyPlanTraining);
        /// <summary>
        /// Takes the training together with a ScheduledTrainingCronJobData value and returns
        /// nothing.
        /// </summary>
        void UpdateNextScheduledTrainingJobData(Principal p, SafetyPlanTrainingDto safetyPlanTraining, ScheduledTrainingCronJobData jobData);
        Task UpdateNextScheduledTrainingJobDataAsync(Principal p, SafetyPlanTrainingDto safetyPlanTraining, ScheduledTrainingCronJobData jobData);
    }
}
