/*
 * Keeps an in-memory DoyDto list. Set stores a copy and returns that stored list itself, Get
 * returns a new copy, and a null argument to Set throws from ToList.
 */
using FenraRo.Finance.Core.Abstractions;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.Finance.FrontEnd.Services.Data;

public class DoyDataService
{
	private ICollection<DoyDto> Items { get; set; } = new List<DoyDto>();

	public ICollection<DoyDto> Get()
	{
		return this.Items.ToList();
	}

	public ICollection<DoyDto> Set(ICollection<DoyDto> data)
	{
		this.Items = (data).ToList();
		return this.Items;
	}
}
