/*
 * Wraps remote frequency calls behind IFrequencyService. Each method puts its arguments under
 * literal keys into a contents object and picks a literal path. It then sends them with the flag
 * true, either through the blocking SendRequest or the awaited SendRequestAsync. The only state
 * set here is ServiceName, which the constructor assigns before any method can run on the
 * instance. Each sync method has an async twin that sends the same keys to the same path, so a
 * change to one must be copied to the other.
 */
using GARMEVIO.SafetyPlan.Contracts;
using GARMEVIO.Users.Client;
using System;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Provides ability to retrieve frequency details from Core Api.
    /// </summary>
    public class FrequencyServiceRemote : ApiClientBase, IFrequencyService
    {
        /// <summary>
        /// Hands both dependencies to the base unchanged; the service name is fixed for this class
        /// and is not taken from the caller.
        /// </summary>
        public FrequencyServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // Define name of controller
            this.ServiceName = "FrequencyService";
        }

        /// <summary>
        /// The keys are string literals, so renaming the p or frequency parameters leaves the sent
        /// keys "p" and "frequency" unchanged; the result comes back typed as a Guid.
        /// </summary>
        public Guid SaveFrequency(Principal p, FrequencyDto frequency)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p); this.AppendContent(contents, "frequency", frequency);
            const string UriPath = "SaveFrequency";

            return this.SendRequest<Guid>(UriPath, contents,true);
        }

        /// <summary>
        /// Same contents and path as SaveFrequency; awaiting means a faulted send is rethrown here
        /// instead of yielding a Guid.
        /// </summary>
        public async Task<Guid> SaveFrequencyAsync(Principal p, FrequencyDto frequency)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p); this.AppendContent(contents, "frequency", frequency);
            const string UriPath = "SaveFrequency";

            return await this.SendRequestAsync<Guid>(UriPath, contents,true);
        }

        /// <summary>
        /// Looks a frequency up by schedule id; the id is sent as a Guid under
        /// "frequencyScheduleId" and the result is typed FrequencyDto.
        /// </summary>
        public FrequencyDto GetFrequency(Principal p, Guid frequencyScheduleId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p); this.AppendContent(contents, "frequencyScheduleId", frequencyScheduleId);
            const string UriPath = "GetFrequency";

            return this.SendRequest<FrequencyDto>(UriPath, contents,true);
        }

        public async Task<FrequencyDto> GetFrequencyAsync(Principal p, Guid frequencyScheduleId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p); this.AppendContent(contents, "frequencyScheduleId", frequencyScheduleId);
            const string UriPath = "GetFrequency";

            return await this.SendRequestAsync<FrequencyDto>(UriPath, contents,true);
        }

        /// <summary>
        /// Sends only the integer, with no principal, and returns the string the call yields.
        /// </summary>
        public string LoadDays(int patternDaysOfWeek)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "patternDaysOfWeek", patternDaysOfWeek);
            const string UriPath = "LoadDays";

            return this.SendRequest<string>(UriPath, contents,true);
        }

        public async Task<string> LoadDaysAsync(int patternDaysOfWeek)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "patternDaysOfWeek", patternDaysOfWeek);
            const string UriPath = "LoadDays";

            return await this.SendRequestAsync<string>(UriPath, contents,true);
        }

        /// <summary>
        /// Sends the same key "patternDaysOfWeek" as LoadDays; the two calls differ only in their
        /// path.
        /// </summary>
        public string LoadMonths(int patternDaysOfWeek)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "patternDaysOfWeek", patternDaysOfWeek);
            const string UriPath = "LoadMonths";

            return this.SendRequest<string>(UriPath, contents,true);
        }

        public async Task<string> LoadMonthsAsync(int patternDaysOfWeek)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "patternDaysOfWeek", patternDaysOfWeek);
            const string UriPath = "LoadMonths";

            return await this.SendRequestAsync<string>(UriPath, contents,true);
        }
    }
}
