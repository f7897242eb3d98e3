/*
 * Keeps an in-memory EidosAnagnoristikouEggrafouDto list. Get returns a copy or null. Set stores a
 * copy or null and returns the stored list itself, so changes made to that result reach the cache.
 */
using FenraRo.Finance.Core.Abstractions;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.Finance.FrontEnd.Services.Data;

public class EidiAnagnoristikonEggrafonDataService
{
	private ICollection<EidosAnagnoristikouEggrafouDto> Items { get; set; } = new List<EidosAnagnoristikouEggrafouDto>();

	public ICollection<EidosAnagnoristikouEggrafouDto> Get()
	{
		return this.Items?.ToList();
	}
	public ICollection<EidosAnagnoristikouEggrafouDto> Set(ICollection<EidosAnagnoristikouEggrafouDto> data)
	{
		this.Items = (data != null) ? data.ToList() : null;
		return this.Items;
	}
}
