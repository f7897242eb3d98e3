/*
 * Holds the front-end settings: sign-in authority, client id, redirect and post-logout URLs, and
 * scope, plus an activation status code, an optional message and an optional expiry date.
 */
using System;

namespace FenraRo.Blazor.NorlaVex.Models
{
    public class FrontEndOptions
    {
        public String AuthorityUrl { get; set; }
        public String UiClientId { get; set; }
        public String RedirectUrl { get; set; }
        public String Scope { get; set; }
        public String PostLogoutRedirectUrl { get; set; }
        public int ActivationStatus { get; set; }
        public string? ActivationMessage { get; set; }
        public DateTime? ActivationExpireDate { get; set; }
    }
}
