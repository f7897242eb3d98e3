/*
 * Carries one claim as a pair of strings, type and value; the parameterless constructor leaves
 * both null so they can be set afterwards.
 */
namespace FenraRo.AnthropinoDynamiko.Authentication
{
    public class ClaimValue
    {
        public ClaimValue()
        { }

        public ClaimValue(string type, string value)
        {
            Type = type;
            Value = value;
        }

        public string Type { get; set; }
        public string Value { get; set; }
    }
}
