/*
 * Carries an error reported by the API: the three-argument constructor builds a multi-line Message
 * from type, message and stack trace, and also keeps type and trace as separate properties.
 */
using System;
using System.Text;

namespace GARMEVIO.CoreApi.Client
{
    public class ApiException : Exception
    {
        public ApiException()
            : base()
        {

        }

        public ApiException(string message)
            : base(message)
        {

        }

        public ApiException(string message, string type, string stackTrace)
            : base(FormatMessage(message, type, stackTrace))
        {
            ExceptionType = type;
            ExceptionStackTrace = stackTrace;
        }

        /// <summary>
        /// Stays null unless the three-argument constructor ran; the client matches it against
        /// "SqlException".
        /// </summary>
        public string ExceptionType { get; }

        public string ExceptionStackTrace { get; }

        private static string FormatMessage(string message, string exceptionType, string stackTrace)
        {
            // Null parts print as empty text after their labels.
            return new StringBuilder()
                .AppendLine()
                .AppendLine()
                .AppendLine("API Exception - ")
                .AppendLine($"Type: {exceptionType}")
                .AppendLine($"Message: {message}")
                .AppendLine($"StackTrace: {stackTrace}")
                .AppendLine()
                .ToString();
        }
    }
}
