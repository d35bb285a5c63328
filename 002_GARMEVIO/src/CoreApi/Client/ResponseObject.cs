/*
 * Wraps a call result: a success flag, a typed Body, and the exception type, message and stack
 * trace as text.
 */
namespace GARMEVIO.CoreApi.Client
{
    public class ResponseObject<T>
    {
        public bool Success { get; set; }
        public string ExceptionTypeName { get; set; }
        public string ExceptionMessage { get; set; }
        public string ExceptionStackTrace { get; set; }
        public T Body { get; set; }
    }
}
