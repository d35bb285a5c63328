/*
 * Carries a number as text with its source and type, whether user numbers are allowed, an optional
 * blank flag and any known duplicates.
 */
namespace GARMEVIO.Numbering.Contracts
{
    using System.Collections.Generic;
    using GARMEVIO.Lists.Contracts;

    public class NextNumberDto
    {
        public NumberSource Source { get; set; }
        public NumberType Type { get; set; }
        public string Number { get; set; }
        public bool AllowUserNumbers { get; set; }
        /// <summary>
        /// Defaults to null, not an empty sequence, when unset.
        /// </summary>
        public IEnumerable<DuplicateNumberDto> KnownDuplicates { get; set; }

        /// <summary>
        /// Return blank instead of next number
        /// </summary>
        public bool? AllowBlank { get; set; }
    }
}
