/*
 * Adds a Department name to the fields inherited from EntityDto.
 */
namespace GARMEVIO.Mobile.Shared.Dto
{
    public class LocationDetailDto : EntityDto
    {
        public string Department { get; set; }
    }
}
