/*
 * Key-based storage contract. Reads return the supplied fallback when a key is empty, and T is
 * limited to classes so that fallback can default to null.
 */
using System.Threading.Tasks;

namespace FenraRo.Finance.FrontEnd.Services.Data
{
    public interface ILocalStorage
    {
        void SetItem(string key, object data);

        void RemoveItem(string key);

        T GetItem<T>(string key, T defaultIfEmpty = null)
            where T : class;

        Task<T> GetItemAsync<T>(string key, T defaultIfEmpty = null)
            where T : class;
    }
}
