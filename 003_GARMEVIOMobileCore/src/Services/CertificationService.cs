/*
 * Asks the API which certifications an employee lacks for a set of models by posting both in one
 * request body to certification/missing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Mobile.Core.Services
{
    public class CertificationService : BaseService
    {

        public async Task<List<MissingCertificationDto>> GetMissingCertifications(Guid employeeId, List<Guid> modelIds)
        {
            var request = new MissingCertificationRequestDto
            {
                EmployeeId = employeeId,
                ModelIds = modelIds
            };
            // Response is returned without checking IsSuccess. HttpRequest sets it only on
            // success, so a failed call gives back whatever the fresh model held.
            var results = await PostHttp<List<MissingCertificationDto>>("certification/missing", null, request);

            return results.Response;
        }

    }
}
