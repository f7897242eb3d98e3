using FenraRo.Finance.Core.Abstractions;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.Finance.FrontEnd.Services.Data;

/// <summary>
/// Cache of the fiscal years, filled once from the server and read back by the sidebar.
/// </summary>
public class EtosXrisisDataService
{
	private IList<FinanceEtosDto> Items { get; set; } = new List<FinanceEtosDto>();

	public IList<FinanceEtosDto> Get()
	{
		return this.Items.ToList();
	}

	public IList<FinanceEtosDto> Set(IList<FinanceEtosDto> data)
	{
		this.Items = (data ?? new List<FinanceEtosDto>()).ToList();
		return this.Items;
	}
}
