using System;

namespace GARMEVIO.Billing.Contracts
{
	/// <summary>
	/// One column definition within an export layout.
	/// </summary>
	public class ExportColumnData
	{
		public string Key { get; set; }
		public string FieldName { get; set; }
		public string Type { get; set; }
		/// <summary>
		/// Len is nullable, so a column need not declare a length.
		/// </summary>
		public int? Len { get; set; }
		public string Notes { get; set; }
	}
}
