/*
 * Implements ISafetyPlanTrainingService on the client side by forwarding each call to a remote
 * service instead of running it locally. Every operation follows one pattern: GetContents creates
 * a fresh container, AppendContent adds each argument under a string key, and SendRequest or
 * SendRequestAsync from ApiClientBase sends it with an operation name string, returning a typed
 * result when one is expected. Each synchronous method has an async twin that sends the same keys
 * and the same operation name, so the two must be edited together. The class declares no fields of
 * its own; the URL, token and ServiceName belong to the base class.
 */
using GARMEVIO.SafetyPlan.Contracts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class SafetyPlanTrainingServiceRemote : ApiClientBase, ISafetyPlanTrainingService
    {
        /// <summary>
        /// The URL and auth token go straight to the base constructor, and ServiceName is assigned
        /// here, so it is already set before any method below can send a request.
        /// </summary>
        public SafetyPlanTrainingServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "SafetyPlanTrainingService";
        }

        /// <summary>
        /// Sends the training together with its frequency as one request; the keys p,
        /// safetyPlanTraining and frequency and the operation name are sent as written, so renaming
        /// a C# parameter leaves the request unchanged while editing a literal changes it.
        /// </summary>
        public void SaveSafetyPlanTraining(Principal p, SafetyPlanTrainingDto safetyPlanTraining, FrequencyDto frequency)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "safetyPlanTraining", safetyPlanTraining);
            AppendContent(contents, "frequency", frequency);

            var method = "SaveSafetyPlanTraining";
            // Uses the non-generic overload because this operation hands no result back to the
            // caller.
            SendRequest(method, contents);
        }

        /// <summary>
        /// Async twin of SaveSafetyPlanTraining with the same keys and operation name; the returned
        /// task completes only after the awaited SendRequestAsync task completes.
        /// </summary>
        public async Task SaveSafetyPlanTrainingAsync(Principal p, SafetyPlanTrainingDto safetyPlanTraining, FrequencyDto frequency)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "safetyPlanTraining", safetyPlanTraining);
            AppendContent(contents, "frequency", frequency);

            var method = "SaveSafetyPlanTraining";
            await SendRequestAsync(method, contents);
        }

        /// <summary>
        /// Returns the trainings under one plan header: the header id goes out as a Guid under
        /// safetyPlanHeaderId and the reply is read back as List&lt;SafetyPlanTrainingDto&gt;
        /// through the generic SendRequest.
        /// </summary>
        public List<SafetyPlanTrainingDto> GetSafetyPlansTraining(Principal p, Guid safetyPlanHeaderId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "safetyPlanHeaderId", safetyPlanHeaderId);

            var method = "GetSafetyPlansTraining";
            return SendRequest<List<SafetyPlanTrainingDto>>(method, contents);
        }

        public async Task<List<SafetyPlanTrainingDto>> GetSafetyPlansTrainingAsync(Principal p, Guid safetyPlanHeaderId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "safetyPlanHeaderId", safetyPlanHeaderId);

            var method = "GetSafetyPlansTraining";
            return await SendRequestAsync<List<SafetyPlanTrainingDto>>(method, contents);
        }

        /// <summary>
        /// Deletes several trainings in one request by sending the whole id list under the key
        /// safetyplanTrainingIds, with its lower-case spelling kept exactly as written.
        /// </summary>
        public void DeleteSafetyPlanTraining(Principal p, List<Guid> safetyplanTrainingIds)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "safetyplanTrainingIds", safetyplanTrainingIds);

            var method = "DeleteSafetyPlanTraining";
            SendRequest(method, contents);
        }

        public async Task DeleteSafetyPlanTrainingAsync(Principal p, List<Guid> safetyplanTrainingIds)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "safetyplanTrainingIds", safetyplanTrainingIds);

            var method = "DeleteSafetyPlanTraining";
            await SendRequestAsync(method, contents);
        }

        /// <summary>
        /// Sends both the training id and its plan header id, so the lookup names the header as
        /// well as the training; compare GetSafetyTrainingById below, which sends the orgId string
        /// instead of a principal and header.
        /// </summary>
        public SafetyPlanTrainingDto GetSafetyPlanTrainingById(Principal p, Guid safetyplanTrainingId, Guid safetyPlanHeaderId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "safetyplanTrainingId", safetyplanTrainingId);
            AppendContent(contents, "safetyPlanHeaderId", safetyPlanHeaderId);

            var method = "GetSafetyPlanTrainingById";
            return SendRequest<SafetyPlanTrainingDto>(method, contents);
        }

        public async Task<SafetyPlanTrainingDto> GetSafetyPlanTrainingByIdAsync(Principal p, Guid safetyplanTrainingId, Guid safetyPlanHeaderId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "safetyplanTrainingId", safetyplanTrainingId);
            AppendContent(contents, "safetyPlanHeaderId", safetyPlanHeaderId);

            var method = "GetSafetyPlanTrainingById";
            return await SendRequestAsync<SafetyPlanTrainingDto>(method, contents);
        }

        /// <summary>
        /// Unlike the other methods, this one sends the principal under the key principal rather
        /// than p, and returns the bool read from the reply.
        /// </summary>
        public bool CheckTrainingNameAlreadyExist(Principal principal, SafetyPlanTrainingDto safetyPlanTraining)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "safetyPlanTraining", safetyPlanTraining);

            var method = "CheckTrainingNameAlreadyExist";
            return SendRequest<bool>(method, contents);
        }

        public async Task<bool> CheckTrainingNameAlreadyExistAsync(Principal principal, SafetyPlanTrainingDto safetyPlanTraining)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "safetyPlanTraining", safetyPlanTraining);

            var method = "CheckTrainingNameAlreadyExist";
            return await SendRequestAsync<bool>(method, contents);
        }

        /// <summary>
        /// Takes no Principal at all: only the orgId string and the training id are sent, under
        /// orgId and safetyplanTrainingId.
        /// </summary>
        public SafetyPlanTrainingDto GetSafetyTrainingById(string orgId, Guid safetyplanTrainingId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "safetyplanTrainingId", safetyplanTrainingId);

            var method = "GetSafetyTrainingById";
            return SendRequest<SafetyPlanTrainingDto>(method, contents);
        }

        public async Task<SafetyPlanTrainingDto> GetSafetyTrainingByIdAsync(string orgId, Guid safetyplanTrainingId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "safetyplanTrainingId", safetyplanTrainingId);

            var method = "GetSafetyTrainingById";
            return await SendRequestAsync<SafetyPlanTrainingDto>(method, contents);
        }

        /// <summary>
        /// Differs from SaveSafetyPlanTraining only by leaving out the frequency key and using its
        /// own operation name, SaveTraining.
        /// </summary>
        public void SaveTraining(Principal p, SafetyPlanTrainingDto safetyPlanTraining)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "safetyPlanTraining", safetyPlanTraining);

            var method = "SaveTraining";
            SendRequest(method, contents);
        }

        public async Task SaveTrainingAsync(Principal p, SafetyPlanTrainingDto safetyPlanTraining)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "safetyPlanTraining", safetyPlanTraining);

            var method = "SaveTraining";
            await SendRequestAsync(method, contents);
        }

        #region SafetyPlanTrainingCronjobApp
        /// <summary>
        /// Grouped in the SafetyPlanTrainingCronjobApp region; sends the training plus a
        /// ScheduledTrainingCronJobData under the key jobData and returns nothing.
        /// </summary>
        public void UpdateNextScheduledTrainingJobData(Principal p, SafetyPlanTrainingDto safetyPlanTraining, ScheduledTrainingCronJobData jobData)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "safetyPlanTraining", safetyPlanTraining);
            AppendContent(contents, "jobData", jobData);

            var method = "UpdateNextScheduledTrainingJobData";
            SendRequest(method, contents);
        }

        /// <summary>
        /// Awaited twin that sends the identical three keys under the same operation name.
        /// </summary>
        public async Task UpdateNextScheduledTrainingJobDataAsync(Principal p, SafetyPlanTrainingDto safetyPlanTraining, ScheduledTrainingCronJobData jobData)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "safetyPlanTraining", safetyPlanTraining);
            AppendContent(contents, "jobData", jobData);

            var method = "UpdateNextScheduledTrainingJobData";
            await SendRequestAsync(method, contents);
        }
        #endregion
    }
}
