/*
 * Holds a code with its token, a token message and the time it expires.
 */
using System;

namespace GARMEVIO.Login.Contracts
{
    public class AuthorizationCodeDto
    {
        public string Code { get; set; }
        public string Token { get; set; }
        public string TokenMessage { get; set; }
        public DateTime ExpiryDate { get; set; }
    }
}
