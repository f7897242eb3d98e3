/*
 * Exception with a message and optional inner exception, plus Request and Response strings
 * settable only within this assembly.
 */
using System;

namespace FenraRo.Auth.Client.Services
{
    public class LoginException : Exception
    {
        public LoginException(string msg, Exception ex): base(msg, ex)
        {
        }

        public LoginException(string msg) : base(msg)
        {
        }

        public string Request { get; internal set; }
        public string Response { get; internal set; }
    }
}
