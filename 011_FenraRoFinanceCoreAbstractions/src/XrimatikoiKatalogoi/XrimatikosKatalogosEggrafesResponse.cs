/*
 * Two Response wrappers, each with an Eggrafes collection that has no initializer. One holds
 * XrimatikosKatalogosEggrafhDto, the other its subclass XrimatikosKatalogosEggrafhExtendedDto.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosEggrafesResponse : Response
    {
        public ICollection<XrimatikosKatalogosEggrafhDto> Eggrafes { get; set; }
    }

    public class XrimatikosKatalogosEggrafesExtendedDtoResponse : Response
    {
        public ICollection<XrimatikosKatalogosEggrafhExtendedDto> Eggrafes { get; set; }
    }
}
