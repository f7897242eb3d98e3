/*
 * List row for the record: the shared base fields plus counts and totals, each paired with a
 * SnapShot counterpart.
 */
namespace FenraRo.Finance.Core.Abstractions.MetraEispraksis;
public class KatastasiMetronEispraxhsListDto : KatastasiMetronEispraxhsBaseDto
{
    public int PlithosOfeileton { get; set; }
    public int PlithosOfeiletonSnapShot { get; set; }

    public decimal SunolikoPoso { get; set; }
    public decimal SunolikoPosoSnapShot { get; set; }

}
