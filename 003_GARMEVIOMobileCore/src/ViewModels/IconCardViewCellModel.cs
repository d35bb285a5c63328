using System;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// A menu card of a home page: a font glyph beside a title (IconCardViewCell).
    /// </summary>
    public class IconCardViewCellModel : BaseCellModel
    {
        public string Title { get; set; }
        public string Glyph { get; set; }
        public string ClassId { get; set; }
    }
}
