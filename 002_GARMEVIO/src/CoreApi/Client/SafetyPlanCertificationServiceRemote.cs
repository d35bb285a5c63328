/*
 * Implements ISafetyPlanCertificationService as a remote client in the same way as the returns
 * service. Each method takes a collection from GetContents and adds every argument under a literal
 * key spelled like its parameter. It then sends the collection to a controller named after the
 * method through SendRequest or SendRequestAsync. The synchronous and asynchronous forms of each
 * operation send identical keys to the same controller. The constructor only fixes ServiceName,
 * and nothing else is kept between calls.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.SafetyPlan.Contracts;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Ninject;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// This is a client SDK for SafetyPlanCertificationService
    /// </summary>
    public class SafetyPlanCertificationServiceRemote : ApiClientBase, ISafetyPlanCertificationService
    {

        /// <summary>
        /// Core remote constructor
        /// </summary>
        /// <param name="apiUrl">Core API url</param>
        /// <param name="authToken">Token to connect to the installation</param>
        public SafetyPlanCertificationServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // Set once after the base constructor has taken apiUrl and authToken, and not changed
            // by any method of this class.
            ServiceName = "SafetyPlanCertificationService";
        }//eom

        /// <inheritdoc />
        public List<SafetyPlanCertificationDto> GetCertificationsByPlanId(Principal p, Guid safetyPlanHeaderId)
        {
            var contents = GetContents();
            
            // Most methods here send the principal under the key p, matching their parameter name,
            // while Save and SaveAsync use principal, so the key is not the same across this
            // service's operations.
            AppendContent(contents, "p", p);
			AppendContent(contents, "safetyPlanHeaderId", safetyPlanHeaderId);
                        
            var controller = "GetCertificationsByPlanId";
            // The response is read as a list of SafetyPlanCertificationDto for the plan named by
            // safetyPlanHeaderId.
            return SendRequest<List<SafetyPlanCertificationDto>>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task<List<SafetyPlanCertificationDto>> GetCertificationsByPlanIdAsync(Principal p, Guid safetyPlanHeaderId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "p", p);
			AppendContent(contents, "safetyPlanHeaderId", safetyPlanHeaderId);
                        
            var controller = "GetCertificationsByPlanId";
            return await SendRequestAsync<List<SafetyPlanCertificationDto>>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public void AddCertificationsForPlan(Principal p, Guid safetyPlanHeaderId, List<Guid> certificationIdsList)
        {
            var contents = GetContents();
            
            AppendContent(contents, "p", p);
			AppendContent(contents, "safetyPlanHeaderId", safetyPlanHeaderId);
			// The whole id list goes under one key, certificationIdsList; a null or empty list is
			// appended unchanged.
			AppendContent(contents, "certificationIdsList", certificationIdsList);
                        
            var controller = "AddCertificationsForPlan";
            // Nothing is read back, so the caller learns of success only by the absence of an
            // exception.
            SendRequest(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task AddCertificationsForPlanAsync(Principal p, Guid safetyPlanHeaderId, List<Guid> certificationIdsList)
        {
            var contents = GetContents();
            
            AppendContent(contents, "p", p);
			AppendContent(contents, "safetyPlanHeaderId", safetyPlanHeaderId);
			AppendContent(contents, "certificationIdsList", certificationIdsList);
                        
            var controller = "AddCertificationsForPlan";
            await SendRequestAsync(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public bool IsCertificateAssociatedWithSafetyPlan(Principal p, Guid certificationId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "p", p);
			AppendContent(contents, "certificationId", certificationId);
                        
            var controller = "IsCertificateAssociatedWithSafetyPlan";
            // The response is read as a bool; this is the only method here that returns a plain
            // value type.
            return SendRequest<bool>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task<bool> IsCertificateAssociatedWithSafetyPlanAsync(Principal p, Guid certificationId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "p", p);
			AppendContent(contents, "certificationId", certificationId);
                        
            var controller = "IsCertificateAssociatedWithSafetyPlan";
            return await SendRequestAsync<bool>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public void DeleteCertificationForPlan(Principal p, SafetyPlanCertificationDto certification)
        {
            var contents = GetContents();
            
            AppendContent(contents, "p", p);
			// The whole SafetyPlanCertificationDto is appended rather than an id, so the caller
			// needs a full object to delete one.
			AppendContent(contents, "certification", certification);
                        
            var controller = "DeleteCertificationForPlan";
            SendRequest(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task DeleteCertificationForPlanAsync(Principal p, SafetyPlanCertificationDto certification)
        {
            var contents = GetContents();
            
            AppendContent(contents, "p", p);
			AppendContent(contents, "certification", certification);
                        
            var controller = "DeleteCertificationForPlan";
            // Because the method is async, an exception from any step, including the appends, is
            // stored in the returned Task rather than thrown at the call site.
            await SendRequestAsync(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public void Save(Principal principal, SafetyPlanCertificationDto certification)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			// Save takes the same dto type as DeleteCertificationForPlan, so only the controller
			// string decides whether the certification is saved or deleted.
			AppendContent(contents, "certification", certification);
                        
            var controller = "Save";
            SendRequest(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task SaveAsync(Principal principal, SafetyPlanCertificationDto certification)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "certification", certification);
                        
            var controller = "Save";
            // Mirrors Save, awaited; the returned Task carries no value.
            await SendRequestAsync(controller, contents, true);
            
        }//eom


    }//eoc


}//eon
