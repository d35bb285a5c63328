using System;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Thrown when the server answers that the session is no longer valid.
    /// </summary>
    public class InvalidSessionException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the InvalidSessionException class.
        /// </summary>
        /// <param name="message"></param>
        public InvalidSessionException(string message) : base(message)
        { }
    }
}
