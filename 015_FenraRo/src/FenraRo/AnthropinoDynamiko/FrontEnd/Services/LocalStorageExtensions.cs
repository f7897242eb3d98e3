using FenraRo.Blazor.NorlaVex.Services;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services;

/// <summary>
/// The browser-storage reads that the app's caches and state make.
/// </summary>
public static class LocalStorageExtensions
{
    public static bool ContainsKey(this ILocalStorage localStorage, string key)
    {
        return localStorage.GetItem<object>(key) != null;
    }

    /// <summary>
    /// The stored value, or defaultIfEmpty when nothing is stored under the key.
    /// </summary>
    public static async Task<T> GetItemAsync<T>(this ILocalStorage localStorage, string key, T defaultIfEmpty)
    {
        return await localStorage.GetItemAsync<T>(key) ?? defaultIfEmpty;
    }
}
