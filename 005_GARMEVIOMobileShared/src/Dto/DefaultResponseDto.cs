/*
 * Response carrying an id and free-text notes.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class DefaultResponseDto
    {
        public Guid Id { get; set; }
        public string Notes { get; set; }
    }
}
