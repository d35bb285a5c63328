/*
 * Exposes the custom-field operations of ICustomFieldsService through ApiClientBase. Each method
 * gets a fresh container from GetContents and adds its arguments with AppendContent, each keyed by
 * the parameter's own name. It then passes that container, an operation name and the flag true to
 * SendRequest or SendRequestAsync. Every operation has a blocking method and an awaitable twin
 * that send the same keys in the same order under the same operation name. The principal always
 * goes first under "p". The only state this class sets is ServiceName, which the base methods
 * share.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.CustomFields.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
	public class CustomFieldsServiceRemote : ApiClientBase, ICustomFieldsService
	{
		/// <summary>
		/// ServiceName is assigned in the constructor, so it is in place before any request method
		/// below can run; every call goes out through the base with this value.
		/// </summary>
		public CustomFieldsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
		{
			ServiceName = "CustomFieldsService";
		}

		/// <summary>
		/// The non-generic SendRequest is used for writes, so nothing from the reply is read or
		/// returned here.
		/// </summary>
		public void SaveCustomField(Principal p, CustomFieldDto field)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "field", field);

			var method = "SaveCustomField";
			SendRequest(method, data, true);
		}
		
		/// <summary>
		/// Mirrors SaveCustomField key for key; awaiting SendRequestAsync means any failure from
		/// the call surfaces at the caller's await rather than here.
		/// </summary>
		public async Task SaveCustomFieldAsync(Principal p, CustomFieldDto field)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "field", field);

			var method = "SaveCustomField";
			await SendRequestAsync(method, data, true);
		}

		/// <summary>
		/// The whole list goes as one value under "fields"; no check is made here for an empty or
		/// null list, so either is passed on exactly as received.
		/// </summary>
		public void SaveCustomFieldList(Principal p, List<CustomFieldDto> fields)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "fields", fields);

			var method = "SaveCustomFieldList";
			SendRequest(method, data, true);
		}
		
		public async Task SaveCustomFieldListAsync(Principal p, List<CustomFieldDto> fields)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "fields", fields);

			var method = "SaveCustomFieldList";
			await SendRequestAsync(method, data, true);
		}

		/// <summary>
		/// Reads use SendRequest&lt;T&gt;, so the reply is returned as the list type named in the
		/// generic argument; parentId is a Guid value type and can't be null, and Guid.Empty is
		/// passed on unchanged.
		/// </summary>
		public List<CustomFieldDto> GetCustomFields(Principal p, Guid parentId)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "parentId", parentId);

			var method = "GetCustomFields";
			return SendRequest<List<CustomFieldDto>>(method, data, true);
		}
		
		public async Task<List<CustomFieldDto>> GetCustomFieldsAsync(Principal p, Guid parentId)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "parentId", parentId);

			var method = "GetCustomFields";
			return await SendRequestAsync<List<CustomFieldDto>>(method, data, true);
		}

		/// <summary>
		/// Three values are appended, in the order p, table, parentId, and the same order is
		/// repeated in the async twin below.
		/// </summary>
		public List<CustomFieldViewDto> GetCustomFieldViews(Principal p, string table, Guid parentId)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "table", table);
			AppendContent(data, "parentId", parentId);

			var method = "GetCustomFieldViews";
			return SendRequest<List<CustomFieldViewDto>>(method, data, true);
		}
		
		public async Task<List<CustomFieldViewDto>> GetCustomFieldViewsAsync(Principal p, string table, Guid parentId)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "table", table);
			AppendContent(data, "parentId", parentId);

			var method = "GetCustomFieldViews";
			return await SendRequestAsync<List<CustomFieldViewDto>>(method, data, true);
		}

		/// <summary>
		/// Views travel under the key "fields", the same key SaveCustomFieldList uses for a
		/// different element type; only the operation name "SaveCustomFieldViews" tells the two
		/// requests apart.
		/// </summary>
		public void SaveCustomFieldViews(Principal p, List<CustomFieldViewDto> fields)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "fields", fields);

			var method = "SaveCustomFieldViews";
			SendRequest(method, data, true);
		}
		
		public async Task SaveCustomFieldViewsAsync(Principal p, List<CustomFieldViewDto> fields)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "fields", fields);

			var method = "SaveCustomFieldViews";
			await SendRequestAsync(method, data, true);
		}

		/// <summary>
		/// The key here is "tableName", whereas GetCustomFieldViews sends its table as "table"; the
		/// key strings are literals, so renaming a parameter does not change what is sent.
		/// </summary>
		public List<CustomFieldDefinitionDto> GetCustomFieldDefinitions(Principal p, string tableName)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "tableName", tableName);

			var method = "GetCustomFieldDefinitions";
			return SendRequest<List<CustomFieldDefinitionDto>>(method, data, true);
		}
		
		public async Task<List<CustomFieldDefinitionDto>> GetCustomFieldDefinitionsAsync(Principal p, string tableName)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "tableName", tableName);

			var method = "GetCustomFieldDefinitions";
			return await SendRequestAsync<List<CustomFieldDefinitionDto>>(method, data, true);
		}

		public void SaveCustomFieldDefinition(Principal p, CustomFieldDefinitionDto definition)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "definition", definition);

			var method = "SaveCustomFieldDefinition";
			SendRequest(method, data, true);
		}
		
		public async Task SaveCustomFieldDefinitionAsync(Principal p, CustomFieldDefinitionDto definition)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "definition", definition);

			var method = "SaveCustomFieldDefinition";
			await SendRequestAsync(method, data, true);
		}

		/// <summary>
		/// Only the principal is sent, with no table or parent filter, unlike
		/// GetCustomFieldDefinitions, which adds "tableName".
		/// </summary>
		public List<CustomFieldDefinitionDto> GetAllCustomFieldDefinitions(Principal p)
		{
			var data = GetContents();
			AppendContent(data, "p", p);

			var method = "GetAllCustomFieldDefinitions";
			return SendRequest<List<CustomFieldDefinitionDto>>(method, data, true);
		}
		
		public async Task<List<CustomFieldDefinitionDto>> GetAllCustomFieldDefinitionsAsync(Principal p)
		{
			var data = GetContents();
			AppendContent(data, "p", p);

			var method = "GetAllCustomFieldDefinitions";
			return await SendRequestAsync<List<CustomFieldDefinitionDto>>(method, data, true);
		}

		/// <summary>
		/// Takes no arguments beyond the principal and returns the reply as a list of
		/// CustomFieldDataTypeDto.
		/// </summary>
		public List<CustomFieldDataTypeDto> GetCustomFieldDataTypes(Principal p)
		{
			var data = GetContents();
			AppendContent(data, "p", p);

			var method = "GetCustomFieldDataTypes";
			return SendRequest<List<CustomFieldDataTypeDto>>(method, data, true);
		}
		
		public async Task<List<CustomFieldDataTypeDto>> GetCustomFieldDataTypesAsync(Principal p)
		{
			var data = GetContents();
			AppendContent(data, "p", p);

			var method = "GetCustomFieldDataTypes";
			return await SendRequestAsync<List<CustomFieldDataTypeDto>>(method, data, true);
		}

		/// <summary>
		/// Follows the same principal-only pattern as the data-type lookup, differing only in
		/// operation name and result type.
		/// </summary>
		public List<CustomFieldTableDto> GetCustomFieldTables(Principal p)
		{
			var data = GetContents();
			AppendContent(data, "p", p);

			var method = "GetCustomFieldTables";
			return SendRequest<List<CustomFieldTableDto>>(method, data, true);
		}
		
		public async Task<List<CustomFieldTableDto>> GetCustomFieldTablesAsync(Principal p)
		{
			var data = GetContents();
			AppendContent(data, "p", p);

			var method = "GetCustomFieldTables";
			return await SendRequestAsync<List<CustomFieldTableDto>>(method, data, true);
		}
	}
}
