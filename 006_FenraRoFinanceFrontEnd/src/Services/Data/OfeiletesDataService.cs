using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.Finance.FrontEnd.Services.Data;

/// <summary>
/// Cache of the debtor categories, filled once from the server.
/// </summary>
public class OfeiletesDataService
{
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
