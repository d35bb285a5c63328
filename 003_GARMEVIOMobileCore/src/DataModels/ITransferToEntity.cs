/*
 * Exposes a transfer destination's id and its entity type, which may be null.
 */
namespace GARMEVIO.Mobile.Core.DataModels;

using System;

public interface ITransferToEntity
{
	Guid ToId { get; }
	EntityType? ToType { get; }
}
