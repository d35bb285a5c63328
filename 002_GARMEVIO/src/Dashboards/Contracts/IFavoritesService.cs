/*
 * Declares favorites operations in two shapes. One shape reads and writes an untyped DataTable,
 * filtered by a nullable user id and a nullable byte module id. The other is keyed by a
 * FavoritesModule: it returns GetFavoriteDto lists, posts a list of FavoritesNavKey values and
 * gets a string back, or saves a ChangeSet of FavoritesEntity. Every operation has a synchronous
 * form and a Task-returning twin with the same parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Library.Entities;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Dashboards.Contracts
{
    public interface IFavoritesService
    {
        DataTable GetFavoritesBySearchCriteria(Principal p, Guid? userId, byte? moduleId);

        Task<DataTable> GetFavoritesBySearchCriteriaAsync(Principal p, Guid? userId, byte? moduleId);

        void UpdateFavorite(Principal p, DataTable table);

        Task UpdateFavoriteAsync(Principal p, DataTable table);

        List<GetFavoriteDto> GetFavorites(Principal p, FavoritesModule module);

        Task<List<GetFavoriteDto>> GetFavoritesAsync(Principal p, FavoritesModule module);

        List<GetFavoriteDto> GetOptions(Principal p, FavoritesModule module);

        Task<List<GetFavoriteDto>> GetOptionsAsync(Principal p, FavoritesModule module);

        string PostFavorites(Principal p, FavoritesModule module, List<FavoritesNavKey> navkeys);

        Task<string> PostFavoritesAsync(Principal p, FavoritesModule module, List<FavoritesNavKey> navkeys);

        void Save(Principal p, ChangeSet<FavoritesEntity> changeSet);

        Task SaveAsync(Principal p, ChangeSet<FavoritesEntity> changeSet);
    }
}
