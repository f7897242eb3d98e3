using Blazored.LocalStorage;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.Finance.FrontEnd.Services.Data;

/// <summary>
/// Revenue codes kept in the browser's local storage, so they are fetched from the server once;
/// an empty list when none are stored.
/// </summary>
public class KaEsodonDataService
{
	private const string STORAGE_KEY = "finance-ka-esodon";
	private readonly ILocalStorageService _storage;

	public KaEsodonDataService(ILocalStorageService storage)
	{
		_storage = storage;
	}

	public async Task<ICollection<KaStorageModel>> GetAsync()
	{
		return await _storage.GetItemAsync<List<KaStorageModel>>(STORAGE_KEY) ?? new List<KaStorageModel>();
	}

	public async Task SetAsync(ICollection<KaStorageModel> data)
	{
		await _storage.SetItemAsync(STORAGE_KEY, data);
	}
}
