/*
 * Asks to move a list of documents into one target folder.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Files.Contracts
{
    public class MoveDocumentsDto
    {
        public List<Guid> DocumentIds { get; set; }

        public Guid NewFolderId { get; set; }
    }
}
