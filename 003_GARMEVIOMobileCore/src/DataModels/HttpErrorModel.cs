/*
 * Carries an HTTP error result with its message, status code, field-level errors and two platform
 * URI strings, plus helpers for a fallback message and a 401 check.
 */
using System.Collections.Generic;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class HttpErrorModel
    {
        public string Message { get; set; }
        public int StatusCode { get; set; }
        public bool Found { get; set; }
        public string AndroidUri { get; set; }
        public string IosUri { get; set; }

        /// <summary>
        /// A null, empty or whitespace-only Message falls back to a fixed generic text.
        /// </summary>
        public string GetMessageOrDefault()
        {
            if (!string.IsNullOrWhiteSpace(Message))
            {
                return Message;
            }

            return "Unknown error occured";
        }

        public bool IsUnauthorised => StatusCode == 401;

        public List<ErrorModel> Errors { get; set; }
    }

    public class ErrorModel
    {
        public string Field { get; set; }
        public string Code { get; set; }
    }
}
