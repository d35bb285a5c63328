/*
 * Declares session, login, password and user lookup calls. The Applications and ClientType enums
 * select which application and client a login targets. Unlike the other contracts, these take no
 * Principal: a session is created from a JWT string and deleted by a token string.
 */
namespace GARMEVIO.Integration.Contracts.SafetyReports
{
    using System.Threading.Tasks;

    /// <summary>
    /// Values start at 1, so default(Applications) is 0 and names no member.
    /// </summary>
    public enum Applications
    {
        Admin = 1,
        Inspection = 2,
        JSA = 3,
        Observation = 4,
        Incident = 5,
        SafetyScan = 6,
        Forms = 7,
        Training = 8,
    }

    /// <summary>
    /// Also starts at 1, so an unset ClientType is 0 and matches neither Web nor Mobile.
    /// </summary>
    public enum ClientType
    {
        Web = 1,
        Mobile = 2,
    }

    public interface ISafetyReportsInstance
    {
        CreateSessionResponse CreateSafetySession(string jwt);

        Task<CreateSessionResponse> CreateSafetySessionAsync(string jwt);

        void DeleteSafetySession(string token);

        Task DeleteSafetySessionAsync(string token);

        /// <summary>
        /// Returns a plain string, whereas ResetPassword below returns a Result and also takes an
        /// application and client type.
        /// </summary>
        string ResetAdminPassword(string username, string domain);

        Task<string> ResetAdminPasswordAsync(string username, string domain);

        /// <summary>
        /// Omits ClientType, while ValidateLogin below takes it explicitly.
        /// </summary>
        ValidateLoginResponse ValidateWebLogin(Applications application, string username, string password);

        Task<ValidateLoginResponse> ValidateWebLoginAsync(Applications application, string username, string password);

        ValidateLoginResponse ValidateLogin(Applications application, ClientType clientType, string username, string password);

        Task<ValidateLoginResponse> ValidateLoginAsync(Applications application, ClientType clientType, string username, string password);

        Result ResetPassword(Applications application, ClientType clientType, string username, string domain);

        Task<Result> ResetPasswordAsync(Applications application, ClientType clientType, string username, string domain);

        GetL9SafetyUserResponse GetL9SafetyUser(string firstName, string lastName, string email);

        Task<GetL9SafetyUserResponse> GetL9SafetyUserAsync(string firstName, string lastName, string email);
    }
}
