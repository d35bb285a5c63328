/*
 * Sort direction; the default value 0 matches neither Asc nor Desc.
 */
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public enum OrderByDirection
    {
        Asc = 1,
        Desc = 2
    }
}
