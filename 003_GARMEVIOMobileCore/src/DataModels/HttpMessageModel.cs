namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// The outcome of a REST call: the deserialized body on success, else the error message.
    /// </summary>
    public class HttpMessageModel<T>
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        public T Response { get; set; }

        public bool HasResponse => IsSuccess && Response != null;
    }
}
