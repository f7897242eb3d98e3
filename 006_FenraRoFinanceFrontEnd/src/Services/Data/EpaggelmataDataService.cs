/*
 * Keeps an in-memory EpaggelmaDto list; Get returns a fresh list from it, and Set stores a fresh
 * list of its input (null stays null).
 */
using FenraRo.Finance.Core.Abstractions;

namespace FenraRo.Finance.FrontEnd.Services.Data;

public class EpaggelmataDataService
{
    private ICollection<EpaggelmaDto> Items = new List<EpaggelmaDto>();

    public ICollection<EpaggelmaDto> Get()
    {
        return Items?.ToList();
    }

    public ICollection<EpaggelmaDto> Set(ICollection<EpaggelmaDto> data)
    {
        Items = data?.ToList();
        return Items;
    }
}
