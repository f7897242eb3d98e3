/*
 * Plain code-and-description entity DTO tagged with the IkaTyposApodochon entity type name.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    [EntityType("IkaTyposApodochon")]
    public class IkaTyposApodochonDto : EntityDto<int>
    {
        public string Kodikos { get; set; }
        public string Perigrafi { get; set; }
    }
}
