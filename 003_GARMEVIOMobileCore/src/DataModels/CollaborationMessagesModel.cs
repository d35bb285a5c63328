using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// A collaboration message as shown: the DTO's fields, the text held as CollaborationMessage.
    /// </summary>
    public class CollaborationMessagesModel : CollaborationMessagesDto
    {
        public string CollaborationMessage { get; set; }
    }
}
