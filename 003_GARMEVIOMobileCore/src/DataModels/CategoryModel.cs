using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// A category as listed (the DTO's fields).
    /// </summary>
    public class CategoryModel : CategoryDetailDto { }
}
