/*
 * Plain data holder for one entity's summary: ids, optional parent, type code, number,
 * description, stockpoint flag and coordinates.
 */
using System;
using Newtonsoft.Json;

public class EntitySummaryModel
{
	public Guid Id { get; set; }

	public Guid? ParentId { get; set; }

	public string EntityType { get; set; }

	public string Number { get; set; }

	public string Description { get; set; }

	public bool IsStockpoint { get; set; }

	public decimal Latitude { get; set; }

	public decimal Longitude { get; set; }
}
