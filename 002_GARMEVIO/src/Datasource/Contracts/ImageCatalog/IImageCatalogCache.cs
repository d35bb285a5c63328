namespace GARMEVIO.Datasource.Contracts.ImageCatalog
{
    using System.Threading.Tasks;

    using System;

    /// <summary>
    /// Images are looked up by the make, model and revision strings, and the result is returned as
    /// a Uri.
    /// </summary>
    public interface IImageCatalogCache
    {
        /// <summary>
        /// Finds or fetches the image for the model.
        /// </summary>
        /// <param name="make">The make.</param>
        /// <param name="model">The model.</param>
        /// <param name="revision">The revision.</param>
        /// <returns>The URI of the image for the model.</returns>
        Uri FindImageForModel(string make, string model, string revision);

        /// <summary>
        /// Finds or fetches the image for the model.
        /// </summary>
        /// <param name="make">The make.</param>
        /// <param name="model">The model.</param>
        /// <param name="revision">The revision.</param>
        /// <returns>The URI of the image for the model.</returns>
        Task<Uri> FindImageForModelAsync(string make, string model, string revision);
    }
}
