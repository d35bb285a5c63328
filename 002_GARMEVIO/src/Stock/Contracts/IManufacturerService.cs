using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

using GARMEVIO.Users.Client;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Database service for use with transaction related manufacturers. Note that this should not be used
    /// for creation/update/deletion operations.
    /// </summary>
    public interface IManufacturerService
    {
        /// <summary>
        /// Get the datasource <see cref="Guid"/> of a manufacturer based on the manufacturer id.
        /// </summary>
        Guid? GetManufacturerDataSourceId(Guid manufId,string orgId);

        /// <summary>
        /// Get the datasource <see cref="Guid"/> of a manufacturer based on the manufacturer id.
        /// </summary>
        Task<Guid?> GetManufacturerDataSourceIdAsync(Guid manufId,string orgId);

        /// <summary>
        /// Gets the <see cref="ManufacturerDto"/> dto based on a list of <see cref="Guid"/>s.
        /// </summary>
        List<ManufacturerDto> GetManufacturersById(string orgId,Guid[] ids);

        /// <summary>
        /// Gets the <see cref="ManufacturerDto"/> dto based on a list of <see cref="Guid"/>s.
        /// </summary>
        Task<List<ManufacturerDto>> GetManufacturersByIdAsync(string orgId,Guid[] ids);

        /// <summary>
        /// Saves the manufacturer dto
        /// </summary>
        void SaveManufacturer(Principal principal, ManufacturerDto dto);

        /// <summary>
        /// Saves the manufacturer dto
        /// </summary>
        Task SaveManufacturerAsync(Principal principal, ManufacturerDto dto);

        /// <summary>
        /// Applies DataSet changes directly, although the summary says this service is not meant
        /// for create, update or delete.
        /// </summary>
        void Update(DataSet ds);

        Task UpdateAsync(DataSet ds);

        /// <summary>
        /// Returns the image location as a Uri.
        /// </summary>
        Uri GetImageUrl(string orgId,Guid id);

        Task<Uri> GetImageUrlAsync(string orgId,Guid id);

        /// <summary>
        /// The image is passed as raw bytes.
        /// </summary>
        void SaveImage(string orgId, Guid id, byte[] image);

        Task SaveImageAsync(string orgId, Guid id, byte[] image);

        void DeleteImage(string orgId, Guid id);

        Task DeleteImageAsync(string orgId, Guid id);

    }

}
