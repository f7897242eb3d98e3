/*
 * Declares a contract for keyed storage with clear, set, remove, and synchronous or asynchronous
 * typed reads.
 */
using System.Threading.Tasks;

namespace FenraRo.Blazor.NorlaVex.Services;

public interface ILocalStorage
{
    void Clear();
    void SetItem(string key, object data);
    void RemoveItem(string key);
    T GetItem<T>(string key);
    Task<T> GetItemAsync<T>(string key);
}
