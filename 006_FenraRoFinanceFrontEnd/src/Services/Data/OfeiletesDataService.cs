using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.FrontEnd.Services.Http;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.Finance.FrontEnd.Services.Data;

/// <summary>
/// Cache of the debtor categories, filled once from the server, and of the debtors' options.
/// </summary>
public class OfeiletesDataService
{
	private readonly OfeiletesHttpService _httpService;
	private OfeilethsOptionsDto _options;

	public OfeiletesDataService(OfeiletesHttpService httpService)
	{
		_httpService = httpService;
	}

	/// <summary>
	/// The debtors' options, fetched once; null while the server gives none.
	/// </summary>
	public async Task<OfeilethsOptionsDto> GetOptionsAsync()
	{
		return _options ??= (await _httpService.GetOptions())?.Entry;
	}

	private ICollection<KatigoriaOfeiletiDto> Katigories { get; set; } = new List<KatigoriaOfeiletiDto>();

	public ICollection<KatigoriaOfeiletiDto> GetKatigories()
	{
		return this.Katigories.ToList();
	}

	public ICollection<KatigoriaOfeiletiDto> SetKatigories(ICollection<KatigoriaOfeiletiDto> data)
	{
		this.Katigories = (data ?? new List<KatigoriaOfeiletiDto>()).ToList();
		return this.Katigories;
	}
}
