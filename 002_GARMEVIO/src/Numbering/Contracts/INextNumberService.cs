/*
 * Declares document numbering per NumberType. It hands out the next number, loads or saves
 * user-entered numbers, switches the numbering source, finds other records with the same number,
 * and reads history, current values and whether user numbers are allowed. NumberSource threads
 * through these calls: GetNextNumber takes an optional requested source, SwitchNumberingSource
 * returns one, and NumberWasSaved and SetLastNumber take the source a number came from. Every
 * operation comes as a blocking method paired with a Task-returning one with identical parameters.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Numbering.Contracts
{
    /// <summary>
    /// The numbering operations are all scoped by the principal and a NumberType.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Number")]
    public interface INextNumberService
    {
        /// <summary>
        /// requestedNumberSource is nullable, so a caller can pass null instead of naming System or
        /// User.
        /// </summary>
        NextNumberDto GetNextNumber(Principal p, NumberType numberType, NumberSource? requestedNumberSource);
        Task<NextNumberDto> GetNextNumberAsync(Principal p, NumberType numberType, NumberSource? requestedNumberSource);

        PreExistingNumberDto LoadPreExistingNumber(Principal p, string number, NumberType numberType);
        Task<PreExistingNumberDto> LoadPreExistingNumberAsync(Principal p, string number, NumberType numberType);

        /// <summary>
        /// Switching takes the new source and the last number the user saved as a string, and
        /// returns a NumberSource to the caller.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "lastSavedUserNumber")]
        NumberSource SwitchNumberingSource(Principal p, NumberType numberType, NumberSource newSource, string lastSavedUserNumber);
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "lastSavedUserNumber")]
        Task<NumberSource> SwitchNumberingSourceAsync(Principal p, NumberType numberType, NumberSource newSource, string lastSavedUserNumber);

        void SaveUserNumber(Principal p, NumberType numberType, string number);
        Task SaveUserNumberAsync(Principal p, NumberType numberType, string number);

        /// <summary>
        /// Duplicate lookup is keyed by type and number string and returns DuplicateNumberDto
        /// items.
        /// </summary>
        IEnumerable<DuplicateNumberDto> OtherInstancesOfNumber(Principal p, NumberType numberType, string number);
        Task<IEnumerable<DuplicateNumberDto>> OtherInstancesOfNumberAsync(Principal p, NumberType numberType, string number);

        void NumberWasSaved(Principal p, NumberType numberType, NumberSource numberSource, string number);
        Task NumberWasSavedAsync(Principal p, NumberType numberType, NumberSource numberSource, string number);

        /// <summary>
        /// GetNumbersHistory takes no NumberType, unlike most calls here, so its results cannot be
        /// narrowed by type through this signature.
        /// </summary>
        IEnumerable<NumberHistoryDto> GetNumbersHistory(Principal p, string number);
        Task<IEnumerable<NumberHistoryDto>> GetNumbersHistoryAsync(Principal p, string number);

        CurrentNumbersDto GetNumbersCurrent(Principal p, NumberType numberType);
        Task<CurrentNumbersDto> GetNumbersCurrentAsync(Principal p, NumberType numberType);

        /// <summary>
        /// allowBlank is a nullable bool, which gives callers three states: true, false or null.
        /// </summary>
        void SetLastNumber(Principal p, NumberType numberType, NumberSource numberSource, string number, bool? allowBlank);
        Task SetLastNumberAsync(Principal p, NumberType numberType, NumberSource numberSource, string number, bool? allowBlank);
        /// <summary>
        /// IsAllowUserNumbers takes only the principal, so its answer cannot vary by NumberType.
        /// </summary>
        bool IsAllowUserNumbers(Principal principal);
        Task<bool> IsAllowUserNumbersAsync(Principal principal);
    }
}
