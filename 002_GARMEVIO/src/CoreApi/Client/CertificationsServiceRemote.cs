/*
 * Client for ICertificationsService that runs every operation remotely through ApiClientBase. Each
 * operation has a sync and an async twin that build identical content, fresh from GetContents with
 * arguments appended under fixed string keys, and differ only in calling SendRequest or
 * SendRequestAsync. Query methods get typed lists back, while Save, SetActive, Update and
 * SaveAllEmployeeCertifications use the untyped send and return nothing. Any change to a key or an
 * action name has to be made in both twins.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;
using GARMEVIO.Library.Wireless;
using GARMEVIO.Lists.Contracts;
using System.Net.Http.Headers;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.CoreApi.Client
{
	public class CertificationsServiceRemote : ApiClientBase, GARMEVIO.Lists.Contracts.ICertificationsService
		{
			public CertificationsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
			{
				// Assigned after the base constructor runs, so only later requests can use it.
				ServiceName = "CertificationsService";
			}
			/// <summary>
			/// The ids array is sent as a single value under ids; an empty or null array is not
			/// filtered out before sending.
			/// </summary>
			public List<CertificationDto> Get(Users.Client.Principal p, Guid[] ids)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendContent(content, "ids",ids);
				var action = "Get";
								return SendRequest<List<CertificationDto>>(action, content, true);
						}
			public async Task<List<CertificationDto>> GetAsync(Users.Client.Principal p, Guid[] ids)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendContent(content, "ids",ids);
				var action = "Get";
								return await SendRequestAsync<List<CertificationDto>>(action, content, true);
						}
			/// <summary>
			/// employeeId is nullable and is appended even when null, so the remote side receives
			/// the key with no employee; what that means is decided there.
			/// </summary>
			public List<EmployeeCertViewDto> GetEmployeeCertificationViews(Users.Client.Principal p, Guid? employeeId)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendContent(content, "employeeId",employeeId);
				var action = "GetEmployeeCertificationViews";
								return SendRequest<List<EmployeeCertViewDto>>(action, content, true);
						}
			public async Task<List<EmployeeCertViewDto>> GetEmployeeCertificationViewsAsync(Users.Client.Principal p, Guid? employeeId)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendContent(content, "employeeId",employeeId);
				var action = "GetEmployeeCertificationViews";
								return await SendRequestAsync<List<EmployeeCertViewDto>>(action, content, true);
						}
			/// <summary>
			/// Unlike GetEmployeeCertificationViews, employeeId here is a non-nullable Guid, so a
			/// value is always sent, Guid.Empty included.
			/// </summary>
			public List<EmployeeCertDto> GetEmployeeCertifications(Users.Client.Principal p, Guid employeeId)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendContent(content, "employeeId",employeeId);
				var action = "GetEmployeeCertifications";
								return SendRequest<List<EmployeeCertDto>>(action, content, true);
						}
			public async Task<List<EmployeeCertDto>> GetEmployeeCertificationsAsync(Users.Client.Principal p, Guid employeeId)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendContent(content, "employeeId",employeeId);
				var action = "GetEmployeeCertifications";
								return await SendRequestAsync<List<EmployeeCertDto>>(action, content, true);
						}
			public void Save(Users.Client.Principal principal, CertificationDto certification)
						{
							var content = GetContents();
			AppendContent(content, "principal",principal);
			AppendContent(content, "certification",certification);
				var action = "Save";
								SendRequest(action, content, true);
						}
			public async Task SaveAsync(Users.Client.Principal principal, CertificationDto certification)
						{
							var content = GetContents();
			AppendContent(content, "principal",principal);
			AppendContent(content, "certification",certification);
				var action = "Save";
								await SendRequestAsync(action, content, true);
						}
			/// <summary>
			/// All six values go across under separate keys; userName and modifiedOn come from the
			/// caller and are not filled in here, so the caller supplies the user and timestamp
			/// that are sent.
			/// </summary>
			public void SetActive(Users.Client.Principal p, Guid certId, Guid userId, string userName, DateTime modifiedOn, bool active)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendContent(content, "certId",certId);
			AppendContent(content, "userId",userId);
			AppendContent(content, "userName",userName);
			AppendContent(content, "modifiedOn",modifiedOn);
			AppendContent(content, "active",active);
				var action = "SetActive";
								SendRequest(action, content, true);
						}
			public async Task SetActiveAsync(Users.Client.Principal p, Guid certId, Guid userId, string userName, DateTime modifiedOn, bool active)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendContent(content, "certId",certId);
			AppendContent(content, "userId",userId);
			AppendContent(content, "userName",userName);
			AppendContent(content, "modifiedOn",modifiedOn);
			AppendContent(content, "active",active);
				var action = "SetActive";
								await SendRequestAsync(action, content, true);
						}
			public void Update(Users.Client.Principal p, DataSet ds)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			// A DataSet goes through AppendDataSet instead of AppendContent, the only place in
			// these clients that uses a separate append helper; UpdateAsync must use the same
			// helper.
			AppendDataSet(content, "ds",ds);
				var action = "Update";
								SendRequest(action, content, true);
						}
			public async Task UpdateAsync(Users.Client.Principal p, DataSet ds)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendDataSet(content, "ds",ds);
				var action = "Update";
								await SendRequestAsync(action, content, true);
						}
			/// <summary>
			/// masterIds is forwarded as one list under masterIds, so a single request covers every
			/// id.
			/// </summary>
			public List<MissingCertificationDto> GetMissingCertifications(Users.Client.Principal p, Guid employeeId, List<Guid> masterIds)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendContent(content, "employeeId",employeeId);
			AppendContent(content, "masterIds",masterIds);
				var action = "GetMissingCertifications";
								return SendRequest<List<MissingCertificationDto>>(action, content, true);
						}
			public async Task<List<MissingCertificationDto>> GetMissingCertificationsAsync(Users.Client.Principal p, Guid employeeId, List<Guid> masterIds)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendContent(content, "employeeId",employeeId);
			AppendContent(content, "masterIds",masterIds);
				var action = "GetMissingCertifications";
								return await SendRequestAsync<List<MissingCertificationDto>>(action, content, true);
						}
			/// <summary>
			/// The employee's whole certification list goes in one request under allCerts, so the
			/// call sends a single payload however many entries it holds.
			/// </summary>
			public void SaveAllEmployeeCertifications(Users.Client.Principal p, Guid employeeId, List<EmployeeCertDto> allCerts)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendContent(content, "employeeId",employeeId);
			AppendContent(content, "allCerts",allCerts);
				var action = "SaveAllEmployeeCertifications";
								SendRequest(action, content, true);
						}
			/// <summary>
			/// Mirrors SaveAllEmployeeCertifications; because SendRequestAsync is awaited, any
			/// exception it throws surfaces when the caller awaits this task.
			/// </summary>
			public async Task SaveAllEmployeeCertificationsAsync(Users.Client.Principal p, Guid employeeId, List<EmployeeCertDto> allCerts)
						{
							var content = GetContents();
			AppendContent(content, "p",p);
			AppendContent(content, "employeeId",employeeId);
			AppendContent(content, "allCerts",allCerts);
				var action = "SaveAllEmployeeCertifications";
								await SendRequestAsync(action, content, true);
						}

		}
}
