/*
 * List row for an item: the base fields plus SynolikoYpoloipo, without the entry ids.
 */
namespace FenraRo.Finance.Core.Abstractions.MetraEispraksis;
public class MetroEispraxhsListDto : MetroEispraxhsBaseDto
{
    public decimal? SynolikoYpoloipo { get; set; }
}
