namespace FenraRo.Core.Extensions.Collections;

public static class EnumerableExtensions
{
    /// <summary>
    /// The items joined with the separator, e.g. 3 and 7 with "," give "3,7"; null gives "".
    /// </summary>
    public static string JoinAsString<T>(this IEnumerable<T> source, string separator) =>
        source == null ? string.Empty : string.Join(separator, source);
}
