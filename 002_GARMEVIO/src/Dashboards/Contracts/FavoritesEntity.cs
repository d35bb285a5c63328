/*
 * Stored favorite for a user: a byte module id, an int navigation key and an int sort key.
 */
using System;

namespace GARMEVIO.Dashboards.Contracts;

public class FavoritesEntity
{
    public Guid FavoriteId { get; set; }
    public Guid UserId { get; set; }
    public byte ModuleId { get; set; }
    public int NavKey { get; set; }
    public int SortingKey { get; set; }
}
