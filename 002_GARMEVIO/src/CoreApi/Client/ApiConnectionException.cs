using System;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Exception for connectivity issues
    /// </summary>
    public class ApiConnectionException : Exception
    {
        /// <summary>
        /// Only the parameterless constructor uses this text. The other constructors never fall
        /// back to it, so a custom or null message replaces it entirely. Editing it changes what
        /// users see for every connection failure raised without a message.
        /// </summary>
        private const string _message = "Unable to connect to ValvoTo. Please check your network connection and retry.";

        /// <summary>
        /// Initializes a new instance of the ApiConnectionException class with the default connectivity message.
        /// </summary>
        public ApiConnectionException() : this(_message)
        { }

        /// <summary>
        /// Initializes a new instance of the ApiConnectionException class.
        /// </summary>
        /// <param name="message"></param>
        public ApiConnectionException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the ApiConnectionException class.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public ApiConnectionException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the ApiConnectionException class.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public ApiConnectionException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        { }
    }
}
