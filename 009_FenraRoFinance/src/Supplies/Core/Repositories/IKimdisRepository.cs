/*
 * Every member yields DataItem values. A generic pair reads items by categoryKey, or one item by
 * categoryKey plus itemKey. Each remaining pair couples a list getter with a lookup by one string
 * key for a single fixed set.
 */
using FenraRo.Finance.Supplies.Core.Models.Kimdis;

namespace FenraRo.Finance.Supplies.Core.Repositories {

    public interface IKimdisRepository {
        /// <summary>
        /// Needs both keys: the category first, as in GetItemsAsync, then the item inside it.
        /// </summary>
        Task<DataItem> GetItemAsync(string categoryKey, string itemKey);
        Task<IList<DataItem>> GetItemsAsync(string categoryKey);
        Task<IList<DataItem>> GetFpaAsync();
        Task<DataItem> GetFpaByKeyAsync(string key);
        Task<IList<DataItem>> GetEidiSimvasisAsync();
        Task<DataItem> GetEidosSymvasisByKeyAsync(string key);
        Task<IList<DataItem>> GetNuts();
        Task<DataItem> GetNutByKeyAsync(string key);
        Task<IList<DataItem>> GetMonadesForeaAsync();
        Task<DataItem> GetMonadaForeaByKeyAsync(string key);
        Task<IList<DataItem>> GetMonadesMetrisisAsync();
        Task<DataItem> GetMonadaMetrisisByKeyAsync(string key);
        Task<IList<DataItem>> GetNomismataAsync();
        Task<DataItem> GetNomismaByKeyAsync(string key);
        Task<IList<DataItem>> GetYpografontesAsync();
        Task<DataItem> GetYpografonByKeyAsync(string key);
    }
}
