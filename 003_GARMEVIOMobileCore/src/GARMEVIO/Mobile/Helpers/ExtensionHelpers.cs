using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;
using GARMEVIO.Mobile.Core;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.ViewModels;

namespace GARMEVIO.Mobile.Helpers
{
    /// <summary>
    /// Extension helpers.
    /// Centralize common methods used in the application.
    /// </summary>
    public static class ExtensionHelpers
    {
        /// <summary>
        /// ToEntityType
        /// Convert from string to enum
        /// </summary>
        public static EntityType ToEntityType(this string source)
        {
            // The single-letter codes "L" and "E" are checked first because Enum.TryParse would
            // not map them to Location and Employee.
            if (source == "L")
            {
                return EntityType.Location;
            }

            if (source == "E")
            {
                return EntityType.Employee;
            }

            // Any other text goes to Enum.TryParse; on failure or null the result is
            // default(EntityType), the member with value zero.
            Enum.TryParse(source, out EntityType value);
            return value;
        }

        /// <summary>
        /// ToPickSortType
        /// Convert from string to PickSortType enum
        /// </summary>
        public static PickSortType ToPickSortType(this string source)
        {
            // Null or empty input keeps SortByDateNeeded, and so does text that TryParse cannot
            // read, because TryParse overwrites theReturn only when it succeeds.
            var theReturn = PickSortType.SortByDateNeeded;

            if (!string.IsNullOrEmpty(source))
            {
                // Spaces are removed so display text such as "Sort By Date Needed" parses to the
                // enum name SortByDateNeeded.
                source = source.Replace(" ", "");
                Enum.TryParse(source, out theReturn);
            }
            return theReturn;
        }

        /// <summary>
        /// ToEnumText
        /// Convert enums to "CamelCase"
        /// </summary>
        public static string ToEnumText(this Enum source)
        {
            string theString = source.ToString();
            // For example InProgress becomes "In Progress".
            return theString.SpaceCamelCase();
        }

        /// <summary>
        /// ToEnumText
        /// Convert enums to "CamelCase" with "&" as separator
        /// </summary>
        public static string ToEnumAndText(this Enum source)
        {
            string theString = source.ToString();
            // For example PickPack becomes "Pick & Pack".
            return theString.AmpersandCamelCase();
        }

        /// <summary>
        /// ToEntityEnumText
        /// Convert EntityFilterType enums
        /// </summary>
        public static string ToEntityEnumText(this EntityFilterType filterType)
        {
            switch (filterType)
            {
                case EntityFilterType.Employee:
                    return "Employee";
                case EntityFilterType.Project:
                    return "Project";
                case EntityFilterType.StockLocation:
                    return "Stock Location";
                case EntityFilterType.All:
                // All and AllLocations share the same label "All".
                case EntityFilterType.AllLocations:
                    return "All";
                case EntityFilterType.Assigned:
                    return "Assigned";
                case EntityFilterType.Responsible:
                    return "Responsible";

                default:
                    return "";
            }
        }

        /// <summary>
        /// ToToolTypeEnumText
        /// Convert ToolTypeFilter enums
        /// </summary>
        public static string ToToolTypeEnumText(this GARMEVIO.Mobile.Core.ViewModels.ToolTypeFilter filterType)
        {
            switch (filterType)
            {
                case GARMEVIO.Mobile.Core.ViewModels.ToolTypeFilter.Materials:
                    return "Materials";
                case GARMEVIO.Mobile.Core.ViewModels.ToolTypeFilter.Tools:
                    return "Tools";
                case GARMEVIO.Mobile.Core.ViewModels.ToolTypeFilter.All:
                    return "All";

                default:
                    return "";
            }
        }

        /// <summary>
        /// ToToolTypeChar
        /// Convert ToolTypeFilter enums
        /// </summary>
        public static string ToToolTypeChar(this GARMEVIO.Mobile.Core.ViewModels.ToolTypeFilter filterType)
        {
            switch (filterType)
            {
                case GARMEVIO.Mobile.Core.ViewModels.ToolTypeFilter.Materials:
                    return "M";
                case GARMEVIO.Mobile.Core.ViewModels.ToolTypeFilter.Tools:
                    return "T";

                default:
                    return "";
            }
        }

        /// <summary>
        /// ToEntityTypeChar
        /// Convert EntityFilterType enums
        /// </summary>
        public static string ToEntityTypeChar(this EntityFilterType filterType)
        {
            switch (filterType)
            {
                case EntityFilterType.StockLocation:
                // Project and StockLocation both map to the location code "L", which is the code
                // ToEntityType reads as Location.
                case EntityFilterType.Project:
                    return "L";
                case EntityFilterType.Employee:
                    return "E";

                default:
                    return "";
            }
        }

        /// <summary>
        /// ToSuggestionType
        /// Convert EntityFilterType enums
        /// </summary>
        public static string ToSuggestionType(this EntityFilterType filterType)
        {
            switch (filterType)
            {
                // Every location filter asks for Location suggestions; All, Assigned and
                // Responsible return an empty string.
                case EntityFilterType.Project:
                case EntityFilterType.StockLocation:
                case EntityFilterType.AllLocations:
                    return EntityType.Location.ToString();
                case EntityFilterType.Employee:
                    return EntityType.Employee.ToString();

                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// SpaceCamelCase
        /// Put a space before each inner capital letter.
        /// </summary>
        public static string SpaceCamelCase(this string source)
        {
            // \B skips a capital at the start of the string, so "StockLocation" becomes "Stock
            // Location" without a leading space. Each inner capital is split, so "UIItem" becomes
            // "U I Item". Null input throws.
            return Regex.Replace(source, @"(\B[A-Z])", " $1");
        }

        /// <summary>
        /// AmpersandCamelCase
        /// Put " & " before each inner capital letter.
        /// </summary>
        public static string AmpersandCamelCase(this string source)
        {
            return Regex.Replace(source, @"(\B[A-Z])", " & $1");
        }

        /// <summary>
        /// RemoveSpaces
        /// Remove spaces from a string.
        /// </summary>
        public static string RemoveSpaces(this string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return source;
            }

            return source.Replace(" ", "");
        }

        /// <summary>
        /// RemoveStr
        /// Remove string substring
        /// </summary>
        public static string RemoveStr(this string source, string search)
        {
            // Null source returns null, but a null or empty search is passed straight to Replace.
            if(source == null)
            {
                return null;
            }
            return source.Replace(search, "");
        }

        /// <summary>
        /// PrefixComma
        /// Return a comma separator when the string has a value.
        /// </summary>
        public static string PrefixComma(this string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return "";
            }

            return ", ";
        }

        /// <summary>
        /// TrimStartPrefixComma
        /// Remove leading commas and then leading spaces.
        /// </summary>
        public static string TrimStartPrefixComma(this string source)
        {
            if (source == null)
            {
                return null;
            }

            // Commas are trimmed before spaces, so ", , a" becomes ", a": only the first run of
            // commas and the spaces after it go.
            source = source.TrimStart(',');
            return source.TrimStart(' ');
        }

        /// <summary>
        /// UpperFirst
        /// Upper case the first letter and lower case the rest.
        /// </summary>
        public static string UpperFirst(this string s)
        {
            // Needs at least one character: an empty string throws at Substring(1) and null throws
            // at once. For example "hELLO" becomes "Hello".
            return s.Substring(0, 1).ToUpper() + s.Substring(1).ToLower();
        }

        /// <summary>
        /// ToYesNo
        /// Convert boolean to text values
        /// </summary>
        public static string ToYesNo(this bool source)
        {
            if (!bool.Parse(source.ToString()))
            {
                return "No";
            }

            return "Yes";
        }

        /// <summary>
        /// ToNiceStamp
        /// Convert date to nice value
        /// </summary>
        public static string ToNiceStamp(this DateTime? source)
        {
            if (!source.HasValue)
            {
                return "";
            }

            return source.Value.ToNiceStamp();
        }

        /// <summary>
        /// ToNiceStamp
        /// Convert date to nice value
        /// </summary>
        public static string ToNiceStamp(this DateTime source)
        {
            // "HH" is the 24-hour clock followed by "tt", so 14:05 gives "14:05PM". Dates before
            // 1971 give " at 14:05PM", with an empty date part.
            return $"{source.ToNiceDate()} at {source.ToString("HH:mmtt")}";
        }

        /// <summary>
        /// ToNiceDate
        /// Convert date to nice value
        /// </summary>
        public static string ToNiceDate(this DateTime source)
        {
            // Years before 1971 count as unset, which covers DateTime.MinValue, and give an empty
            // string.
            if (source.Year < 1971) return "";

            return source.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// ToNiceDate
        /// Convert date to nice value
        /// </summary>
        public static string ToNiceDate(this DateTimeOffset source)
        {
            if (source.Year < 1971) return "";

            return source.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// ToNiceStamp
        /// Convert date to nice value
        /// </summary>
        public static string ToNiceStamp(this DateTimeOffset source)
        {
            return $"{source.ToNiceDate()} at {source.ToString("HH:mmtt")}";
        }

        /// <summary>
        /// ToSystemColor
        /// Convert Xamarin Color to System.Drawing.Color
        /// </summary>
        public static System.Drawing.Color ToSystemColor(this Xamarin.Forms.Color formsColor)
        {
            // Forms colour channels run from 0 to 1 and are scaled to 0 to 255 and truncated, so
            // 0.5 gives 127.
            return System.Drawing.Color.FromArgb((int)(formsColor.A * 255), (int)(formsColor.R * 255), (int)(formsColor.G * 255), (int)(formsColor.B * 255));
        }

        /// <summary>
        /// IsStockpoint
        /// Is location a stockpoint
        /// </summary>
        public static bool IsStockpoint(this SuggestionModel suggestion)
        {
            var isStockpoint = false;
            // Missing metadata, a missing key or unparsable text all give false.
            if (suggestion.Metadata != null && suggestion.Metadata.ContainsKey("IsStockpoint"))
            {
                bool.TryParse(suggestion.Metadata["IsStockpoint"], out isStockpoint);
            }

            return isStockpoint;
        }

        /// <summary>
        /// IsOfType
        /// Search location 
        /// </summary>
        public static bool IsOfType(this SuggestionModel model, EntityFilterType filterType)
        {
            switch (filterType)
            {
                case EntityFilterType.AllLocations:
                    // ItemTypeName is compared with the enum name, such as "Location", not the
                    // short code "L".
                    return model.ItemTypeName == EntityType.Location.ToString();
                case EntityFilterType.Project:
                    // A project is any location that is not a stockpoint.
                    return model.ItemTypeName == EntityType.Location.ToString() && !model.IsStockpoint();
                case EntityFilterType.StockLocation:
                    // The type is not checked here; only the stockpoint flag matters.
                    return model.IsStockpoint();
                case EntityFilterType.Employee:
                    return model.ItemTypeName == EntityType.Employee.ToString();
                // Unlisted filters such as All match every model.
                default:
                    return true;
            }
        }

        /// <summary>
        /// ToCostCodeSelectionText
        /// Convert Cost Code type to text
        /// </summary>
        public static string ToCostCodeSelectionText(this CostCodeSelectionType type)
        {
            switch (type)
            {
                case CostCodeSelectionType.CostCenterSpecific:
                    return "Cost Center Specific";
                case CostCodeSelectionType.Global:
                    return "Global";
                default:
                    return "";
            }
        }

        /// <summary>
        /// DefaultNoItemImage
        /// Convert the entity type to the default image name
        /// <returns>File name for resource image</returns>
        /// </summary>
        public static string DefaultNoItemImage(this string source)
        {
            // Uses ToEntityType, so "L", "E" and enum names all resolve, and unknown text falls to
            // the zero member.
            return source.ToEntityType().DefaultNoItemImage();
        }

        /// <summary>
        /// DefaultNoItemImage
        /// Convert the entity type to the default image name
        /// <returns>File name for resource image</returns>
        /// </summary>
        public static string DefaultNoItemImage(this EntityType source)
        {
            switch (source)
            {
                case EntityType.Kit: return "icon_kit.png";
                case EntityType.MaterialItem: return "material_icon.png";
                case EntityType.QuantityItem: return "hammer_icon.png";
                case EntityType.UniqueItem: return "tool_icon.png";
                case EntityType.Employee: return "employee_icon.png";
                case EntityType.Location: return "icon_map.png";
                // Any other value, including the zero member, uses the template icon.
                default:
                    return "template_icon.png";
            }
        }

        /// <summary>
        /// DefaultNoItemImage
        /// Convert the item type to the default image name
        /// <returns>File name for resource image</returns>
        /// </summary>
        public static string DefaultNoItemImage(this ItemType source)
        {
            switch (source)
            {
                case ItemType.Kit: return "icon_kit.png";
                case ItemType.MaterialItem: return "material_icon.png";
                case ItemType.QuantityItem: return "hammer_icon.png";
                case ItemType.UniqueItem: return "tool_icon.png";
                default:
                    return "template_icon.png";
            }
        }

        /// <summary>
        /// DefaultNoItemImage
        /// Convert the tracking type to the default image name
        /// <returns>File name for resource image</returns>
        /// </summary>
        public static string DefaultNoItemImage(this ItemTracking source)
        {
            switch (source)
            {
                case ItemTracking.UniqueItem: return "tool_icon.png";
                case ItemTracking.QuantityItem: return "hammer_icon.png";
                default:
                    return "template_icon.png";
            }
        }
    }
}
