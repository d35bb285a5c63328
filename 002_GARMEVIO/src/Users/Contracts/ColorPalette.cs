/*
 * Groups four System.Drawing colors; any left unset holds Color.Empty.
 */
using System.Drawing;

namespace GARMEVIO.Users.Contracts
{
    public class ColorPalette
    {
        public Color Base { get; set; }
        public Color GradientStart { get; set; }
        public Color GradientEnd { get; set; }
        public Color ForeColor { get; set; }
    }
}
