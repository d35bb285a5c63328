/*
 * Returns a beta feedback link string for a feature and a session id, with a Task-returning twin.
 */
using System;
using System.Threading.Tasks;

namespace GARMEVIO.Metrics.Contracts
{
    public interface ISurveysService
    {
        string GetBetaFeedbackLink(GARMEVIO.Users.Client.Principal p, string feature, Guid sessionId);
        Task<string> GetBetaFeedbackLinkAsync(GARMEVIO.Users.Client.Principal p, string feature, Guid sessionId);
    }
}
