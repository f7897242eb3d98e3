using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.Caching;

/// <summary>
/// Represents a generic cache interface.
/// </summary>
public interface IGenericCache : IDisposable
{
    /// <summary>
    /// Returns true if something is cached under this key.
    /// </summary>
    /// <param name="key">The key to check.</param>
    /// <param name="value">The value, if cached and returned. Otherwise, the type default value is returned.</param>
    /// <typeparam name="TItem">The data type.</typeparam>
    /// <returns>Boolean result.</returns>
    bool TryGet<TItem>(string key, out TItem value);
        
    /// <summary>
    /// Set a value in the cache.
    /// </summary>
    /// <param name="key">An identifier to cache this under.</param>
    /// <param name="value">Data to set.</param>
    /// <typeparam name="TItem">The data type.</typeparam>
    /// <returns>Returns the value set.</returns>
    TItem Set<TItem>(string key, TItem value);
        
    /// <summary>
    /// Set a value in the cache.
    /// </summary>
    /// <param name="key">An identifier to cache this under.</param>
    /// <param name="value">Data to set.</param>
    /// <param name="absoluteExpirationRelativeToNow">When should the cache expire? This is useful for ephemeral data.</param>
    /// <typeparam name="TItem">The data type.</typeparam>
    /// <returns>Returns the value set.</returns>
    TItem Set<TItem>(string key, TItem value, TimeSpan absoluteExpirationRelativeToNow);

    /// <summary>
    /// Set a value in the cache.
    /// </summary>
    /// <param name="key">An identifier to cache this under.</param>
    /// <param name="value">Data to set.</param>
    /// <param name="absoluteExpiration">When should the cache expire? This is useful for ephemeral data.</param>
    /// <typeparam name="TItem">The data type.</typeparam>
    /// <returns>Returns the value set.</returns>
    TItem Set<TItem>(string key, TItem value, DateTimeOffset absoluteExpiration);

    /// <summary>
    /// This provides an easy way to cache things that need to be called regularly, but do not
    /// change often, like configuration.
    /// <example>
    ///     <code>
    ///         var someHugeObject = Cache.TryGetSet("hugeObject", () => GetHugeObject());
    ///     </code>
    /// </example>
    /// </summary>
    /// <param name="key">The key for the cache.</param>
    /// <param name="provider">If cache item does not exist, invoke this function to do so.</param>
    /// <typeparam name="TItem">The data type.</typeparam>
    /// <returns>Returns the cached or provider value.</returns>
    TItem TryGetSet<TItem>(string key, Func<TItem> provider);
    
    /// <summary>
    /// This provides an easy way to cache things that need to be called regularly, but do not
    /// change often, like configuration.
    /// <example>
    ///     <code>
    ///         var someHugeObject = Cache.TryGetSetAsync("hugeObject", async () => await GetHugeObject());
    ///     </code>
    /// </example>
    /// </summary>
    /// <param name="key">The key for the cache.</param>
    /// <param name="provider">If cache item does not exist, invoke this function to do so.</param>
    /// <typeparam name="TItem">The data type.</typeparam>
    /// <returns>Returns the cached or provider value.</returns>
    Task<TItem> TryGetSetAsync<TItem>(string key, Func<Task<TItem>> provider);

    /// <summary>
    /// Manually remove a key from cache.
    /// </summary>
    /// <param name="key">The key to remove.</param>
    void Remove(string key);
    
    /// <summary>
    /// Remove all keys from cache.
    /// </summary>
    void RemoveAll();
    
    /// <summary>
    /// Get a list of all the keys that currently exist in cache.
    /// </summary>
    IList<string> Keys { get; }
}
