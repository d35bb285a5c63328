/*
 * Declares the caller-scoped contract for custom fields: field values tied to a parent id, their
 * views per table, field definitions per table, and lookup lists of data types and tables. Each
 * operation is paired with a Task-returning twin, and every member takes a Principal first.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CustomFields.Contracts
{
	public interface ICustomFieldsService
	{
		void SaveCustomField(Principal p, CustomFieldDto field);

		Task SaveCustomFieldAsync(Principal p, CustomFieldDto field);

		/// <summary>
		/// Saves many fields in one call, where SaveCustomField above takes a single field.
		/// </summary>
		void SaveCustomFieldList(Principal p, List<CustomFieldDto> fields);

		Task SaveCustomFieldListAsync(Principal p, List<CustomFieldDto> fields);

		List<CustomFieldDto> GetCustomFields(Principal p, Guid parentId);

		Task<List<CustomFieldDto>> GetCustomFieldsAsync(Principal p, Guid parentId);

		/// <summary>
		/// Needs both a table name and a parent id, whereas GetCustomFields needs only the parent
		/// id.
		/// </summary>
		List<CustomFieldViewDto> GetCustomFieldViews(Principal p, string table, Guid parentId);

		Task<List<CustomFieldViewDto>> GetCustomFieldViewsAsync(Principal p, string table, Guid parentId);

		void SaveCustomFieldViews(Principal p, List<CustomFieldViewDto> fields);

		Task SaveCustomFieldViewsAsync(Principal p, List<CustomFieldViewDto> fields);

		/// <summary>
		/// Definitions are fetched per table name here, while GetAllCustomFieldDefinitions returns
		/// them without a table filter.
		/// </summary>
		List<CustomFieldDefinitionDto> GetCustomFieldDefinitions(Principal p, string tableName);

		Task<List<CustomFieldDefinitionDto>> GetCustomFieldDefinitionsAsync(Principal p, string tableName);

		void SaveCustomFieldDefinition(Principal p, CustomFieldDefinitionDto definition);

		Task SaveCustomFieldDefinitionAsync(Principal p, CustomFieldDefinitionDto definition);

		List<CustomFieldDefinitionDto> GetAllCustomFieldDefinitions(Principal p);

		Task<List<CustomFieldDefinitionDto>> GetAllCustomFieldDefinitionsAsync(Principal p);

		List<CustomFieldDataTypeDto> GetCustomFieldDataTypes(Principal p);

		Task<List<CustomFieldDataTypeDto>> GetCustomFieldDataTypesAsync(Principal p);

		List<CustomFieldTableDto> GetCustomFieldTables(Principal p);

		Task<List<CustomFieldTableDto>> GetCustomFieldTablesAsync(Principal p);
	}

	/// <summary>
	/// The only member, String, is set to 1, so default(CustomFieldDataType), which is 0, matches
	/// no named member.
	/// </summary>
	public enum CustomFieldDataType
	{
		String = 1
	}
}
