/*
 * Keeps an in-memory list of EfarmogesStorageModel items. Set copies its input or stores null,
 * then returns Get's result, so callers receive a separate copy, or null.
 */
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.Finance.FrontEnd.Services.Data;

public class EfarmogesDataService
{
	private ICollection<EfarmogesStorageModel> Items { get; set; } = new List<EfarmogesStorageModel>();

	public ICollection<EfarmogesStorageModel> Get()
	{
		return this.Items?.ToList();
	}

	public ICollection<EfarmogesStorageModel> Set(ICollection<EfarmogesStorageModel> data)
	{
		this.Items = (data != null) ? data.ToList() : null;
		return this.Get();
	}
}

public class EfarmogesStorageModel
{
	public int EfarmogiId { get; set; }
	public string Onoma { get; set; }
}
