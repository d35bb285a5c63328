/*
 * Maps each icon name to a one-character string in the Unicode private use range, running from
 * U+E000 to U+E01B. Each static property returns its literal on every access, so callers read it
 * as the text of a label or button. These code points have no standard glyph, so the symbol only
 * appears when the text is rendered with a font that defines them.
 */
namespace GARMEVIO.Mobile.Core.Controls
{
    public class AlignIcon
    {
        public static string tool_drill => "\ue000";
        public static string work_helmet => "\ue001";
        public static string wireless_scan => "\ue002";
        public static string wireless_scan_tags => "\ue003";
        public static string wireless_scan_gateway => "\ue004";
        public static string bar_0 => "\ue005";
        public static string bar_1 => "\ue006";
        public static string bar_2 => "\ue007";
        public static string bar_3 => "\ue008";
        public static string bar_4 => "\ue009";
        public static string add => "\ue00a";
        public static string employee => "\ue00b";
        public static string hammer => "\ue00c";
        public static string location_map => "\ue00d";
        public static string category => "\ue00e";
        public static string barcode => "\ue00f";
        public static string checklist => "\ue010";
        public static string pencil => "\ue011";
        public static string edit => "\ue012";
        public static string edit_tempate => "\ue013";
        public static string forklift => "\ue014";
        public static string circle_info => "\ue015";
        public static string circle_plus => "\ue016";
        public static string link => "\ue017";
        public static string battery_critical => "\ue018";
        public static string battery_operational => "\ue019";
        public static string battery_replace => "\ue01a";
        public static string question => "\ue01b";
    }
}
