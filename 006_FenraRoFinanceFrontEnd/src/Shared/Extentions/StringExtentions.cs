/*
 * Parses a JWT string and returns a bool computed from its ValidTo time, optionally showing that
 * time in an info toast.
 */
using Sotsera.Blazor.Toaster;
using System;

namespace FenraRo.Finance.FrontEnd.Shared.Extentions
{
    public static class StringExtentions
    {
        public static bool IsValidJwt(this string jwt, IToaster toaster = null)
        {
            System.IdentityModel.Tokens.Jwt.JwtSecurityToken jwth = null;

            var isValid = true;

            try

            {
                jwth = new System.IdentityModel.Tokens.Jwt.JwtSecurityTokenHandler().ReadToken(jwt) as System.IdentityModel.Tokens.Jwt.JwtSecurityToken;

                isValid = jwth.ValidTo <= DateTime.Now;

                if (toaster != null)
                {
                    toaster.Info($"{jwth.ValidTo}");
                }
            }
            catch (Exception)
            {
                // Unparseable input, or a token that isn't a JwtSecurityToken (leaving jwth null),
                // throws before the result is set and ends here as false.
                isValid = false;
            }

            return isValid;
        }
    }
}
