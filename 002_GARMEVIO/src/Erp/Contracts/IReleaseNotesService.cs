/*
 * Declares release note reads for a Principal: all notes, given a nullable int named top, or one
 * note by its Guid id. Each read has a Task-returning twin.
 */
namespace GARMEVIO.Erp.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IReleaseNotesService
    {
        List<ReleaseNotesDto> GetAllReleaseNotes(Principal p, int? top);

        Task<List<ReleaseNotesDto>> GetAllReleaseNotesAsync(Principal p, int? top);

        ReleaseNotesDto GetReleaseNote(Principal p, Guid id);

        Task<ReleaseNotesDto> GetReleaseNoteAsync(Principal p, Guid id);
    }
}
