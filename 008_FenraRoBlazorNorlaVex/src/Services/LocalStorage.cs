/*
 * Reads and writes browser localStorage through synchronous JavaScript interop, storing each value
 * as a JSON string under its key. Keys and stored data must not be null. Reads return default when
 * an entry is missing or blank.
 */
using Microsoft.JSInterop;
using System;
using System.Text.Json;
using System.Threading.Tasks;

namespace FenraRo.Blazor.NorlaVex.Services
{
    public class LocalStorage : ILocalStorage
    {
        private readonly IJSInProcessRuntime _jsInProcessRuntime;

        public LocalStorage(IJSRuntime jsRuntime)
        {
            // Only an in-process runtime supports the synchronous Invoke calls below. Any other
            // runtime makes construction fail with ArgumentNullException.
            _jsInProcessRuntime = jsRuntime as IJSInProcessRuntime ?? throw new ArgumentNullException(nameof(jsRuntime));
        }

        public void Clear() => _jsInProcessRuntime.Invoke<object>("localStorage.clear");
        public void SetItem(string key, object data)
        {
            _ = key ?? throw new ArgumentNullException(nameof(key));
            _ = data ?? throw new ArgumentNullException(nameof(data));
            _jsInProcessRuntime.Invoke<object>("localStorage.setItem", key, JsonSerializer.Serialize(data));
        }
        public void RemoveItem(string key)
        {
            _ = key ?? throw new ArgumentNullException(nameof(key));
            _jsInProcessRuntime.Invoke<object>("localStorage.removeItem", key);
        }
        public T? GetItem<T>(string key)
        {
            _ = key ?? throw new ArgumentNullException(nameof(key));
            var serializedZipIds = _jsInProcessRuntime.Invoke<string>("localStorage.getItem", key);
            // A missing key makes getItem return null, which yields default(T). Otherwise the
            // stored JSON is deserialized with default options, the same options SetItem used to
            // write it.
            return string.IsNullOrWhiteSpace(serializedZipIds) ? default : JsonSerializer.Deserialize<T>(serializedZipIds);
        }

        public async Task<T?> GetItemAsync<T>(string key)
        {
            _ = key ?? throw new ArgumentNullException(nameof(key));
            // Performs the same lookup, awaited through InvokeAsync on the same in-process
            // runtime.
            var serializedZipIds = await _jsInProcessRuntime.InvokeAsync<string>("localStorage.getItem", key);
            return string.IsNullOrWhiteSpace(serializedZipIds) ? default : JsonSerializer.Deserialize<T>(serializedZipIds);
        }
    }
}
