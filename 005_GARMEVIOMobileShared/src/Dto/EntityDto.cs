/*
 * Maps entity rows, employee fields included, for ServiceStack's ORM: Alias attributes tie the
 * class to the TWEntities table and properties to differently named columns, and PagingOrderBy
 * marks Description ascending as the ordering. Fields without an alias map to columns of the same
 * name.
 */
using System;
using ServiceStack.DataAnnotations;
namespace GARMEVIO.Mobile.Shared.Dto
{

	[Alias("TWEntities")]
	[PagingOrderBy("Description", OrderByDirection.Asc)]
	public class EntityDto : DtoBase
	{
		/// <summary>
		/// Overrides the base Id only so it can carry the TWEntityId column alias.
		/// </summary>
		[Alias("TWEntityId")]
		public override Guid Id { get; set; }

		/// <summary>
		/// Overridden for the same reason, mapping to the OrganizationId column.
		/// </summary>
		[Alias("OrganizationId")]
		public override string OrgId { get; set; }
		public string EntityType { get; set; }
		/// <summary>
		/// Declared without override, so this hides DtoBase.Number; reads through a DtoBase
		/// reference use the base property and its separate value.
		/// </summary>
		[Alias("EntityNumber")]
		public string Number { get; set; }
		public string Description { get; set; }
		/// <summary>
		/// Maps to the Stockpoint column.
		/// </summary>
		[Alias("Stockpoint")]
		public bool IsStockpoint { get; set; }
		public Guid? ParentId { get; set; }
		/// <summary>
		/// Non-nullable, unlike ParentId, so an unset value reads as Guid.Empty.
		/// </summary>
		public Guid StockpointId { get; set; }

		//Employee fields
		public string FirstName { get; set; }
		public string LastName { get; set; }

		public string BarCode { get; set; }
		public Guid? DepartmentId { get; set; }
		public Guid? SupervisorId { get; set; }
		public string Phone { get; set; }
		public string Phone2 { get; set; }
		public string Email { get; set; }
		public string Notes { get; set; }
		public DateTime? HireDate { get; set; }
		public DateTime? TerminationDate { get; set; }
		public DateTime? InactiveDate { get; set; }
		public Guid? CostCenterId { get; set; }
		public Guid? CostCodeId { get; set; }

		/// <summary>
		/// Maps to the NoXfer column; its begin and end dates are separate nullable columns.
		/// </summary>
		[Alias("NoXfer")]
		public bool IsTransferNotAllowed { get; set; }
		public DateTime? NoXferDateBegin { get; set; }
		public DateTime? NoXferDateEnd { get; set; }
		/// <summary>
		/// Maps to the NoXferNotes column.
		/// </summary>
		[Alias("NoXferNotes")]
		public string TransferNotAllowedReason { get; set; }

		public string Address { get; set; }
		public string Address2 { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string Zip { get; set; }
		public string Country { get; set; }
		public Guid? EmployeeTypeId { get; set; }

		public bool IsPocketPCUser { get; set; }
		public bool IsTWUser { get; set; }
		public bool IsVisible { get; set; }
		public string Username { get; set; }
		public DateTime? DecommissionDate { get; set; }

	}
}
