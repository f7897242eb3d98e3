/*
 * Builds a user record from an authentication server's JSON claims document. The parameterless
 * constructor leaves every property unset for callers that fill it themselves. The JSON
 * constructor reads each claim by name, joins given and family names with one space, turns the
 * role claim into an array and reads an optional ergazomenosid claim.
 */
using System.Linq;
using System.Text.Json;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public class AuthServerUserDto
    {
        public AuthServerUserDto()
        {

        }
        /// <summary>
        /// Every claim except ergazomenosid is read with GetProperty, which throws
        /// KeyNotFoundException when the claim is absent, so a document without, for instance, tin
        /// or organization_tin cannot be converted.
        /// </summary>
        public AuthServerUserDto(JsonDocument dynamicUser)
        {
            Id = dynamicUser.RootElement.GetProperty("sub").ToString();
            Email = dynamicUser.RootElement.GetProperty("email").ToString();

            UserName = dynamicUser.RootElement.GetProperty("name").ToString();
            Afm = dynamicUser.RootElement.GetProperty("tin").ToString();
            AfmOrganismou = dynamicUser.RootElement.GetProperty("organization_tin").ToString();
            var first = dynamicUser.RootElement.GetProperty("given_name").ToString();
            var last = dynamicUser.RootElement.GetProperty("family_name").ToString();
            FullName = first + " " + last;

            // The role claim may be a single value or a JSON array: "a" becomes ["a"], while
            // ["a","b"] gives two entries.
            var rolesElement = dynamicUser.RootElement.GetProperty("role");

            if (rolesElement.ValueKind == JsonValueKind.Array)
            {
                Roles = rolesElement
                    .EnumerateArray().Select(x => x.ToString())
                    .ToArray();
            }
            else
            {
                Roles = new[] { rolesElement.ToString() };
            }

            // ToString returns the raw text for both a JSON number and a string, so 42 and "42"
            // both give 42; text that is not an integer leaves ErgazomenosId null.
            if (dynamicUser.RootElement.TryGetProperty("ergazomenosid", out JsonElement ergazomenosIdElement))
            {
                var ergazomenosIdStr = ergazomenosIdElement.ToString();
                if (!string.IsNullOrEmpty(ergazomenosIdStr))
                {
                    if (int.TryParse(ergazomenosIdStr, out var val))
                    {
                        ErgazomenosId = val;
                    }
                    // A parsed zero is treated as no id and reset to null.
                    if(ErgazomenosId is not null && ErgazomenosId == 0)
                    {
                        ErgazomenosId = null;
                    }
                }
            }            
        }

        public string Id { get; set; }

        public string FullName { get; set; }

        public string Email { get; set; }

        public string UserName { get; set; }

        public string Afm { get; set; }

        public string[] Roles { get; set; }

        public int? ErgazomenosId { get; set; }
        public string AfmOrganismou { get; set; }
    }
}
