using System;

namespace FenraRo.Auth.Client.Services
{
    /// <summary>
    /// No access token could be had for the scope.
    /// </summary>
    public class TokenExcetpion : Exception
    {
        public TokenExcetpion(string scope) : base($"No access token for scope {scope}")
        {
        }
    }
}
