/*
 * Favorite as returned for display: nav key, text and an optional nav constant, with lower camel
 * case property names.
 */
namespace GARMEVIO.Dashboards.Contracts;

public class GetFavoriteDto
{
    public int navKey { get; set; }
    public string text { get; set; } = null!;
    public string? navConstant { get; set; }
}
