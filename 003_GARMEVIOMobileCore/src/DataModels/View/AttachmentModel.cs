/*
 * Holds one attachment's identifiers, summary, file name or link, timestamps and an IsEvenRow
 * flag, plus two computed read-only labels. FileType builds a type label from FileName, and Date
 * formats ModifiedOn with the "F" full date/time pattern.
 */
using System;
using System.IO;

namespace GARMEVIO.Mobile.Core.DataModels.View
{
    public class AttachmentModel
    {
        public Guid AttachmentId { get; set; }

        public string OrgId { get; set; }

        public Guid RecordId { get; set; }

        public string Summary { get; set; }

        public string FileName { get; set; }

        public bool IsLink { get; set; }

        public DateTime CreatedOn { get; set; }

        public DateTime ModifiedOn { get; set; }

        // Visible get properties
        // ################################################################
        public string FileType
        {
            get
            {
                // For a link, FileName is returned unchanged as the label, and no extension
                // parsing is done.
                if (this.IsLink)
                {
                    return this.FileName;
                }
                else
                {
                    string fileType = Path.GetExtension(this.FileName);
                    // Drops the leading dot; a name with no extension (or no name) yields an empty string here
                    // and is kept empty.
                    fileType = string.IsNullOrEmpty(fileType) ? string.Empty : fileType.Substring(1);
                    fileType = fileType.ToUpper();
                    // For example, "report.pdf" gives "PDF File", and "notes" gives " File" with a
                    // leading space, because the extension is empty.
                    return $"{fileType} File";
                }
            }
        }

        public string Date => this.ModifiedOn.ToString("F");


        public bool IsEvenRow { get; set; }
    }
}
