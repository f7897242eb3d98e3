/*
 * Reads the query string of the browser's current address through NavigationManager and ASP.NET
 * Core's QueryHelpers. TryGetQueryString converts one named value to int, decimal or string, and
 * GetQueryParameters returns the whole query as a dictionary.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.WebUtilities;

namespace FenraRo.Finance.FrontEnd.Extentions;

public static class NavigationManagerExtensions
{
    public static bool TryGetQueryString<T>(this NavigationManager navManager, string key, out T value)
    {
        var uri = navManager.ToAbsoluteUri(navManager.Uri);

        // A missing key, a type other than int, string or decimal, or a value that fails to parse
        // all reach the default-and-false exit, e.g. ?id=abc read as int gives false and 0.
        if (QueryHelpers.ParseQuery(uri.Query).TryGetValue(key, out var valueFromQueryString))
        {
            // Parsing uses the current culture, and a repeated key arrives as comma-joined text,
            // so ?id=1&id=2 fails as int.
            if (typeof(T) == typeof(int) && int.TryParse(valueFromQueryString, out var valueAsInt))
            {
                value = (T)(object)valueAsInt;
                return true;
            }

            if (typeof(T) == typeof(string))
            {
                value = (T)(object)valueFromQueryString.ToString();
                return true;
            }

            if (typeof(T) == typeof(decimal) && decimal.TryParse(valueFromQueryString, out var valueAsDecimal))
            {
                value = (T)(object)valueAsDecimal;
                return true;
            }
        }

        value = default;
        return false;
    }

    /// <summary>
    /// The query string of the current address as name and value pairs; a repeated name gives its
    /// values joined by commas.
    /// </summary>
    public static Dictionary<string, string> GetQueryParameters(this NavigationManager navManager)
    {
        var uri = navManager.ToAbsoluteUri(navManager.Uri);
        return QueryHelpers.ParseQuery(uri.Query).ToDictionary(q => q.Key, q => q.Value.ToString());
    }
}
