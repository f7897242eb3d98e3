using Microsoft.AspNetCore.Components;
using System.Web;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Extensions;

public static class NavigationManagerExtensions
{
    /// <summary>
    /// Reads a value of the current address's query; a missing key or a value that does not
    /// convert to T gives default and false.
    /// </summary>
    public static bool TryGetQueryString<T>(this NavigationManager navManager, string key, out T value)
    {
        var uri = navManager.ToAbsoluteUri(navManager.Uri);
        value = default;
        var valueFromQueryString = HttpUtility.ParseQueryString(uri.Query)[key];
        if (valueFromQueryString == null)
        {
            return false;
        }

        try
        {
            value = (T)Convert.ChangeType(valueFromQueryString, typeof(T));
            return true;
        }
        catch (FormatException)
        {
            return false;
        }
    }
}
