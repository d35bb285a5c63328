/*
 * Certifications are linked to a safety plan header through blocking methods, each with a
 * Task-returning twin. All methods take the caller's Principal first: reads by plan, batch adds, a
 * check by certification id alone, single deletes and saves.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.SafetyPlan.Contracts
{
    public interface ISafetyPlanCertificationService
    {
        List<SafetyPlanCertificationDto> GetCertificationsByPlanId(Principal p, Guid safetyPlanHeaderId);
        Task<List<SafetyPlanCertificationDto>> GetCertificationsByPlanIdAsync(Principal p, Guid safetyPlanHeaderId);

        /// <summary>
        /// A whole list of certification ids is added against one plan header in a single call. The
        /// signature itself sets no rule for an empty or repeated list.
        /// </summary>
        void AddCertificationsForPlan(Principal p, Guid safetyPlanHeaderId, List<Guid> certificationIdsList);
        Task AddCertificationsForPlanAsync(Principal p, Guid safetyPlanHeaderId, List<Guid> certificationIdsList);

        bool IsCertificateAssociatedWithSafetyPlan(Principal p, Guid certificationId);
        Task<bool> IsCertificateAssociatedWithSafetyPlanAsync(Principal p, Guid certificationId);

        void DeleteCertificationForPlan(Principal p, SafetyPlanCertificationDto certification);
        Task DeleteCertificationForPlanAsync(Principal p, SafetyPlanCertificationDto certification);

        void Save(Principal principal, SafetyPlanCertificationDto certification);
        Task SaveAsync(Principal principal, SafetyPlanCertificationDto certification);
    }
}
