/*
 * Maps each ISafetyReportsTrainingService operation onto a remote call through ApiClientBase, with
 * one blocking method and one Async method per operation. Each method builds a payload with
 * GetContents, appends its arguments under keys spelled like the parameter names, and sends the
 * payload to a path named after the operation. Typed calls return the reply as their generic type.
 * SaveTraining, DeleteTraining and UpdateSafetyPlanTraining use the non-generic send and return
 * nothing. Eight of the twelve operations send a Principal p as their first value; DeleteTraining,
 * UpdateSafetyPlanTraining and the two event-by-id lookups send only ids and plain values.
 */
using GARMEVIO.Users.Client;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.SafetyPlan.Contracts;
using GARMEVIO.SafetyPlan.Contracts.EHSReports;

namespace GARMEVIO.CoreApi.Client
{
    public class SafetyReportsTrainingServiceRemote : ApiClientBase, ISafetyReportsTrainingService
    {
        /// <summary>
        /// Sets the service name once, before any call can be made. The sync and async variants of
        /// each operation below must keep identical keys, key order and paths, or they stop being
        /// interchangeable.
        /// </summary>
        public SafetyReportsTrainingServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            this.ServiceName = "SafetyReportsTrainingService";
        }

       
        /// <summary>
        /// Sends only the Principal, under the key "p". The list comes back as read from the reply,
        /// with no filtering or sorting on this side.
        /// </summary>
        public List<TrainingCourseTypeDto> GetTrainingCourseTypes(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var path = "GetTrainingCourseTypes";
            return SendRequest<List<TrainingCourseTypeDto>>(path, contents);
        }

        /// <summary>
        /// Same payload and path as GetTrainingCourseTypes. It hands back a Task for the caller to
        /// await instead of a finished list.
        /// </summary>
        public async Task<List<TrainingCourseTypeDto>> GetTrainingCourseTypesAsync(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var path = "GetTrainingCourseTypes";
            return await SendRequestAsync<List<TrainingCourseTypeDto>>(path, contents);
        }

        /// <summary>
        /// The reply of the GetSources path is read as a List&lt;TrainingIndustryDto&gt;. Any
        /// change to the path or the element type has to be made here and in GetSourcesAsync
        /// together.
        /// </summary>
        public List<TrainingIndustryDto> GetSources(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var path = "GetSources";
            return SendRequest<List<TrainingIndustryDto>>(path, contents);
        }        

        public async Task<List<TrainingIndustryDto>> GetSourcesAsync(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var path = "GetSources";
            return await SendRequestAsync<List<TrainingIndustryDto>>(path, contents);
        }        
               
        /// <summary>
        /// Narrows the lookup by industryId and courseType, both plain strings appended after p.
        /// GetToolBoxTalks sends the same two keys, in the same relative order, after its own
        /// filters.
        /// </summary>
        public List<TrainingCategoryDto> GetCategories(Principal p, string industryId, string courseType)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "industryId", industryId);
            AppendContent(contents, "courseType", courseType);
            var path = "GetCategories";
            return SendRequest<List<TrainingCategoryDto>>(path, contents);
        }

        public async Task<List<TrainingCategoryDto>> GetCategoriesAsync(Principal p, string industryId, string courseType)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "industryId", industryId);
            AppendContent(contents, "courseType", courseType);
            var path = "GetCategories";
            return await SendRequestAsync<List<TrainingCategoryDto>>(path, contents);
        }
       

        /// <summary>
        /// Sends five values in this order: p, trainerUserId, categoryId, industryId, courseType.
        /// All four filters are strings, so swapping two arguments at a call site compiles without
        /// error and silently sends the wrong value under each key. Argument order is therefore the
        /// rule to watch here.
        /// </summary>
        public List<TrainingToolBoxTalkDto> GetToolBoxTalks(Principal p, string trainerUserId, string categoryId, string industryId, string courseType)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "trainerUserId", trainerUserId);
            AppendContent(contents, "categoryId", categoryId);
            AppendContent(contents, "industryId", industryId);
            AppendContent(contents, "courseType", courseType);
            var path = "GetToolBoxTalks";
            return SendRequest<List<TrainingToolBoxTalkDto>>(path, contents);
        }        

        public async Task<List<TrainingToolBoxTalkDto>> GetToolBoxTalksAsync(Principal p, string trainerUserId, string categoryId, string industryId, string courseType)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "trainerUserId", trainerUserId);
            AppendContent(contents, "categoryId", categoryId);
            AppendContent(contents, "industryId", industryId);
            AppendContent(contents, "courseType", courseType);
            var path = "GetToolBoxTalks";
            return await SendRequestAsync<List<TrainingToolBoxTalkDto>>(path, contents);
        }                
       

        /// <summary>
        /// Like GetTrainingCourseTypes, this sends only p. The reply from the GetTrainers path is
        /// read as a List&lt;TrainingTrainerUserDto&gt;.
        /// </summary>
        public List<TrainingTrainerUserDto> GetTrainers(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var path = "GetTrainers";
            return SendRequest<List<TrainingTrainerUserDto>>(path, contents);
        }

        public async Task<List<TrainingTrainerUserDto>> GetTrainersAsync(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var path = "GetTrainers";
            return await SendRequestAsync<List<TrainingTrainerUserDto>>(path, contents);
        }
       
        /// <summary>
        /// Returns a list rather than a single confirmation, even though only p is sent.
        /// </summary>
        public List<TrainingConfirmationDto> GetTrainingConfirmation(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var path = "GetTrainingConfirmation";
            return SendRequest<List<TrainingConfirmationDto>>(path, contents);
        }

        public async Task<List<TrainingConfirmationDto>> GetTrainingConfirmationAsync(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var path = "GetTrainingConfirmation";
            return await SendRequestAsync<List<TrainingConfirmationDto>>(path, contents);
        }        

        /// <summary>
        /// Sends the whole TrainingDto as one value under the key "siteSafetyTraining".
        /// SaveTrainingAsync uses that same key, so both must change together. The non-generic
        /// SendRequest returns nothing, so the caller gets no id or copy of the saved record back.
        /// </summary>
        public void SaveTraining(Principal p, TrainingDto siteSafetyTraining)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "siteSafetyTraining", siteSafetyTraining);
            var path = "SaveTraining";
            SendRequest(path, contents);
        }

        public async Task SaveTrainingAsync(Principal p, TrainingDto siteSafetyTraining)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "siteSafetyTraining", siteSafetyTraining);
            var path = "SaveTraining";
            await SendRequestAsync(path, contents);
        }        

        /// <summary>
        /// Takes no Principal. safetyPlanHeaderId is nullable and is appended even when it has no
        /// value. safetyPlanTrainingIds is passed as one string rather than a collection.
        /// isDeleteAllReferencedEvent is sent as a bool alongside them, and the three keys go in
        /// that order in both the sync and async forms.
        /// </summary>
        public void DeleteTraining(Guid? safetyPlanHeaderId, string safetyPlanTrainingIds, bool isDeleteAllReferencedEvent)
        {
            var contents = GetContents();
            AppendContent(contents, "safetyPlanHeaderId", safetyPlanHeaderId);
            AppendContent(contents, "safetyPlanTrainingIds", safetyPlanTrainingIds);
            AppendContent(contents, "isDeleteAllReferencedEvent", isDeleteAllReferencedEvent);            
            var path = "DeleteTraining";
            SendRequest(path, contents);
        }

        public async Task DeleteTrainingAsync(Guid? safetyPlanHeaderId, string safetyPlanTrainingIds, bool isDeleteAllReferencedEvent)
        {
            var contents = GetContents();
            AppendContent(contents, "safetyPlanHeaderId", safetyPlanHeaderId);
            AppendContent(contents, "safetyPlanTrainingIds", safetyPlanTrainingIds);
            AppendContent(contents, "isDeleteAllReferencedEvent", isDeleteAllReferencedEvent);
            var path = "DeleteTraining";
            await SendRequestAsync(path, contents);
        }       

        /// <summary>
        /// Unlike DeleteTraining, the header id here is a non-nullable Guid, so a value is always
        /// supplied. planName and assignedJobLocation are sent as plain strings exactly as given.
        /// </summary>
        public void UpdateSafetyPlanTraining(Guid safetyPlanHeaderId, string planName, string assignedJobLocation)
        {           
            var contents = GetContents();
            AppendContent(contents, "safetyPlanHeaderId", safetyPlanHeaderId);
            AppendContent(contents, "planName", planName);
            AppendContent(contents, "assignedJobLocation", assignedJobLocation);
            var path = "UpdateSafetyPlanTraining";
            SendRequest(path, contents);
        }

        public async Task UpdateSafetyPlanTrainingAsync(Guid safetyPlanHeaderId, string planName, string assignedJobLocation)
        {
            var contents = GetContents();
            AppendContent(contents, "safetyPlanHeaderId", safetyPlanHeaderId);
            AppendContent(contents, "planName", planName);
            AppendContent(contents, "assignedJobLocation", assignedJobLocation);
            var path = "UpdateSafetyPlanTraining";
            await SendRequestAsync(path, contents);
        }        

        /// <summary>
        /// The lookup key is a Guid, but the result is returned as a string. The lower-case
        /// "safetyplan" is part of both the key and the path, and both sync and async forms spell
        /// it the same way.
        /// </summary>
        public string GetTrainingEventIdBySafetyplanTrainingId(Guid safetyplanTrainingId)
        {
            var contents = GetContents();
            AppendContent(contents, "safetyplanTrainingId", safetyplanTrainingId);
            var path = "GetTrainingEventIdBySafetyplanTrainingId";
            return SendRequest<string>(path, contents);
        }

        public async Task<string> GetTrainingEventIdBySafetyplanTrainingIdAsync(Guid safetyplanTrainingId)
        {
            var contents = GetContents();
            AppendContent(contents, "safetyplanTrainingId", safetyplanTrainingId);
            var path = "GetTrainingEventIdBySafetyplanTrainingId";
            return await SendRequestAsync<string>(path, contents);
        }        

        /// <summary>
        /// The element type is written fully qualified in the return type and in SendRequest. The
        /// qualification ties it to GARMEVIO.SafetyPlan.Contracts even if another imported
        /// namespace declares a type with the same name.
        /// </summary>
        public List<GARMEVIO.SafetyPlan.Contracts.TrainingEventDto> GetTrainingEventsById(Guid sspTrainingReferenceId)
        {
            var contents = GetContents();
            AppendContent(contents, "sspTrainingReferenceId", sspTrainingReferenceId);
            var path = "GetTrainingEventsById";
            return SendRequest<List<GARMEVIO.SafetyPlan.Contracts.TrainingEventDto>>(path, contents);
        }

        /// <summary>
        /// Mirrors GetTrainingEventsById with the same key, path and qualified element type, but
        /// awaits SendRequestAsync.
        /// </summary>
        public async Task<List<GARMEVIO.SafetyPlan.Contracts.TrainingEventDto>> GetTrainingEventsByIdAsync(Guid sspTrainingReferenceId) 
        {
            var contents = GetContents();
            AppendContent(contents, "sspTrainingReferenceId", sspTrainingReferenceId);
            var path = "GetTrainingEventsById";
            return await SendRequestAsync<List<GARMEVIO.SafetyPlan.Contracts.TrainingEventDto>>(path, contents);
        }        

        /// <summary>
        /// startDate and endDate are sent as strings, so this client does no date parsing or range
        /// check. reportType is a free string as well. All three are appended after p in that
        /// order.
        /// </summary>
        public List<TrainingEventsReportDto> GetTrainingEventsReport(Principal p, string reportType, string startDate, string endDate)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "reportType", reportType);
            AppendContent(contents, "startDate", startDate);
            AppendContent(contents, "endDate", endDate);
            var path = "GetTrainingEventsReport";
            return SendRequest<List<TrainingEventsReportDto>>(path, contents);
        }

        public async Task<List<TrainingEventsReportDto>> GetTrainingEventsReportAsync(Principal p, string reportType, string startDate, string endDate)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "reportType", reportType);
            AppendContent(contents, "startDate", startDate);
            AppendContent(contents, "endDate", endDate);
            var path = "GetTrainingEventsReport";
            return await SendRequestAsync<List<TrainingEventsReportDto>>(path, contents);
        }
    }
}
