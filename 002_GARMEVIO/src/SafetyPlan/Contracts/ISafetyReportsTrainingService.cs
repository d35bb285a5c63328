/*
 * Training lookups, saving, deletion and training event reads each have a blocking method and a
 * Task-returning twin. The lookup and save methods take the caller's Principal. DeleteTraining,
 * UpdateSafetyPlanTraining and the event id and event list reads take no Principal at all. Filters
 * such as industry, category, course type and trainer are passed as strings.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.SafetyPlan.Contracts.EHSReports;
using GARMEVIO.Users.Client;

namespace GARMEVIO.SafetyPlan.Contracts
{
    public interface ISafetyReportsTrainingService
    {
        List<TrainingCourseTypeDto> GetTrainingCourseTypes(Principal p);
        Task<List<TrainingCourseTypeDto>> GetTrainingCourseTypesAsync(Principal p);

        List<TrainingIndustryDto> GetSources(Principal p);
        Task<List<TrainingIndustryDto>> GetSourcesAsync(Principal p);

        /// <summary>
        /// Categories are filtered by industry id and course type strings. GetToolBoxTalks takes
        /// those two as well, preceded by a trainer user id and a category id.
        /// </summary>
        List<TrainingCategoryDto> GetCategories(Principal p, string industryId, string courseType);
        Task<List<TrainingCategoryDto>> GetCategoriesAsync(Principal p, string industryId, string courseType);

        List<TrainingToolBoxTalkDto> GetToolBoxTalks(Principal p, string trainerUserId, string categoryId,
            string industryId, string courseType);
        Task<List<TrainingToolBoxTalkDto>> GetToolBoxTalksAsync(Principal p, string trainerUserId, string categoryId,
            string industryId, string courseType);

        List<TrainingTrainerUserDto> GetTrainers(Principal p);
        Task<List<TrainingTrainerUserDto>> GetTrainersAsync(Principal p);

        List<TrainingConfirmationDto> GetTrainingConfirmation(Principal p);
        Task<List<TrainingConfirmationDto>> GetTrainingConfirmationAsync(Principal p);

        void SaveTraining(Principal p, TrainingDto siteSafetyTraining);
        Task SaveTrainingAsync(Principal p, TrainingDto siteSafetyTraining);

        /// <summary>
        /// Takes a nullable header id, the training ids as one string rather than a list, and the
        /// isDeleteAllReferencedEvent flag.
        /// </summary>
        void DeleteTraining(Guid? safetyPlanHeaderId, string safetyPlanTrainingIds, bool isDeleteAllReferencedEvent);
        Task DeleteTrainingAsync(Guid? safetyPlanHeaderId, string safetyPlanTrainingIds, bool isDeleteAllReferencedEvent);

        void UpdateSafetyPlanTraining(Guid safetyPlanHeaderId, string planName, string assignedJobLocation);
        Task UpdateSafetyPlanTrainingAsync(Guid safetyPlanHeaderId, string planName, string assignedJobLocation);

        /// <summary>
        /// Looks up by a Guid training id but returns the event id as a string.
        /// </summary>
        string GetTrainingEventIdBySafetyplanTrainingId(Guid safetyplanTrainingId);
        Task<string> GetTrainingEventIdBySafetyplanTrainingIdAsync(Guid safetyplanTrainingId);

        List<TrainingEventDto> GetTrainingEventsById(Guid sspTrainingReferenceId);
        Task<List<TrainingEventDto>> GetTrainingEventsByIdAsync(Guid sspTrainingReferenceId);
        List<TrainingEventsReportDto> GetTrainingEventsReport(Principal p, string reportType, string startDate, string endDate);
        Task<List<TrainingEventsReportDto>> GetTrainingEventsReportAsync(Principal p, string reportType,
            string startDate, string endDate);

    }
}
