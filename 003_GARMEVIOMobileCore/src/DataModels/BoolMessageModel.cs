namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// A yes/no outcome with the message to show.
    /// </summary>
    public class BoolMessageModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
    }
}
