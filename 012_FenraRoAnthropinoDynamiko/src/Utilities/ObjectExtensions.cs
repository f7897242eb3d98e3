namespace FenraRo.AnthropinoDynamiko.Utilities;

public static class ObjectExtensions
{
    /// <summary>
    /// Passes the value to the function and returns what it gives, so a value can be turned into
    /// another inside one expression.
    /// </summary>
    public static TResult Let<T, TResult>(this T value, Func<T, TResult> func) => func(value);
}
