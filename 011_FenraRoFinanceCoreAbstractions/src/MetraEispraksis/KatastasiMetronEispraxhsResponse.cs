/*
 * Response that carries one full record in Item on top of the inherited response base.
 */
namespace FenraRo.Finance.Core.Abstractions.MetraEispraksis;
public class KatastasiMetronEispraxhsResponse : FenraRo.Core.Models.Http.Response
{
    public KatastasiMetronEispraxhsDto Item { get; set; }
}
