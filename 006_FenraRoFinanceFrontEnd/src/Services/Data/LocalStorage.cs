/*
 * Adapts Blazored.LocalStorage to ILocalStorage. Writes, removals and GetItem use the synchronous
 * service, and GetItemAsync uses the asynchronous one. Both reads replace a null result with the
 * caller's default.
 */
using Blazored.LocalStorage;
using System.Threading.Tasks;

namespace FenraRo.Finance.FrontEnd.Services.Data
{
    /// <summary>
    /// The browser's localStorage through Blazored.LocalStorage; values are stored as JSON text.
    /// </summary>
    public class LocalStorage : ILocalStorage
    {
        /// <summary>
        /// The synchronous service works only in Blazor WebAssembly, where JavaScript calls can run
        /// in-process.
        /// </summary>
        private readonly ISyncLocalStorageService _syncStorage;
        private readonly ILocalStorageService _storage;

        public LocalStorage(ISyncLocalStorageService syncStorage, ILocalStorageService storage)
        {
            _syncStorage = syncStorage;
            _storage = storage;
        }

        public void SetItem(string key, object data) => _syncStorage.SetItem(key, data);

        public void RemoveItem(string key) => _syncStorage.RemoveItem(key);

        public T GetItem<T>(string key, T defaultIfEmpty = null) where T : class
            => _syncStorage.GetItem<T>(key) ?? defaultIfEmpty;

        /// <summary>
        /// await binds tighter than ??, so the default replaces the awaited null value, not the
        /// task.
        /// </summary>
        public async Task<T> GetItemAsync<T>(string key, T defaultIfEmpty = null) where T : class
            => await _storage.GetItemAsync<T>(key) ?? defaultIfEmpty;
    }
}
