/*
 * Declares certification master data and per-employee certification work. This covers getting
 * certifications by an id array, employee views and records, saving, toggling active state, bulk
 * updating from a DataSet, finding missing certifications and saving an employee's full list. Each
 * operation has blocking and Async forms.
 */
namespace GARMEVIO.Lists.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;
    using GARMEVIO.Mobile.Shared.Dto;

    public interface ICertificationsService
    {
        List<CertificationDto> Get(GARMEVIO.Users.Client.Principal p, System.Guid[] ids);

        Task<List<CertificationDto>> GetAsync(GARMEVIO.Users.Client.Principal p, System.Guid[] ids);

        /// <summary>
        /// employeeId is nullable here but required by GetEmployeeCertifications below, so null is
        /// accepted only by this lookup.
        /// </summary>
        List<EmployeeCertViewDto> GetEmployeeCertificationViews(GARMEVIO.Users.Client.Principal p, Nullable<Guid> employeeId);

        Task<List<EmployeeCertViewDto>> GetEmployeeCertificationViewsAsync(GARMEVIO.Users.Client.Principal p, Nullable<Guid> employeeId);

        List<EmployeeCertDto> GetEmployeeCertifications(GARMEVIO.Users.Client.Principal p, Guid employeeId);

        Task<List<EmployeeCertDto>> GetEmployeeCertificationsAsync(GARMEVIO.Users.Client.Principal p, Guid employeeId);

        void Save(GARMEVIO.Users.Client.Principal principal, CertificationDto certification);

        Task SaveAsync(GARMEVIO.Users.Client.Principal principal, CertificationDto certification);

        /// <summary>
        /// The caller passes the user id, user name and modification time explicitly, alongside the
        /// Principal.
        /// </summary>
        void SetActive(GARMEVIO.Users.Client.Principal p, Guid certId, Guid userId, string userName, DateTime modifiedOn, bool active);

        Task SetActiveAsync(GARMEVIO.Users.Client.Principal p, Guid certId, Guid userId, string userName, DateTime modifiedOn, bool active);

        /// <summary>
        /// Takes an untyped System.Data DataSet, the only use of that namespace in this contract.
        /// </summary>
        void Update(GARMEVIO.Users.Client.Principal p, DataSet ds);

        Task UpdateAsync(GARMEVIO.Users.Client.Principal p, DataSet ds);

        /// <summary>
        /// Checks one employee against a list of master ids and returns MissingCertificationDto
        /// entries.
        /// </summary>
        List<MissingCertificationDto> GetMissingCertifications(GARMEVIO.Users.Client.Principal p, Guid employeeId, List<Guid> masterIds);

        Task<List<MissingCertificationDto>> GetMissingCertificationsAsync(GARMEVIO.Users.Client.Principal p, Guid employeeId, List<Guid> masterIds);

        /// <summary>
        /// Takes the employee id and the whole certification list together in one call.
        /// </summary>
        void SaveAllEmployeeCertifications(GARMEVIO.Users.Client.Principal p, Guid employeeId, List<EmployeeCertDto> allCerts);

        Task SaveAllEmployeeCertificationsAsync(GARMEVIO.Users.Client.Principal p, Guid employeeId, List<EmployeeCertDto> allCerts);
    }
}
