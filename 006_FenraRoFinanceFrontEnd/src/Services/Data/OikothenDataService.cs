/*
 * Options live in the _options field for as long as the instance does. Series go through
 * Blazored's asynchronous storage service under SEIRES_STORAGE_KEY; they are written as the given
 * collection and read back as a List.
 */
using Blazored.LocalStorage;
using FenraRo.Finance.Core.Abstractions.Oikothen;
using FenraRo.Finance.FrontEnd.Services.Http;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.Finance.FrontEnd.Services.Data;

/// <summary>
/// The options of the οίκοθεν screens, fetched once, and their series, kept in the browser's local
/// storage.
/// </summary>
public class OikothenDataService
{
	private const string SEIRES_STORAGE_KEY = "finance-oikothen-seires";
	private readonly ILocalStorageService _storage;
	private readonly OikothenHttpService _httpService;
	private OikothenOptionsDto _options;

	public OikothenDataService(ILocalStorageService storage, OikothenHttpService httpService)
	{
		_storage = storage;
		_httpService = httpService;
	}

	public async Task<OikothenOptionsDto> GetOptionsAsync()
	{
		// ??= stores only a non-null result, so a null from GetOptions is fetched again on the
		// next call. Calls made before the first fetch finishes each start a fetch of their own.
		return _options ??= await _httpService.GetOptions();
	}

	public async Task<ICollection<OikothenSeiraStorageModel>> GetSeiresFromStorageAsync()
	{
		return await _storage.GetItemAsync<List<OikothenSeiraStorageModel>>(SEIRES_STORAGE_KEY);
	}

	public async Task SetSeiresToStorageAsync(ICollection<OikothenSeiraStorageModel> seires)
	{
		await _storage.SetItemAsync(SEIRES_STORAGE_KEY, seires);
	}
}
