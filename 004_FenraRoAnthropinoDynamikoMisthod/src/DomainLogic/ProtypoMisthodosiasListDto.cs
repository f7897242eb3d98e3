/*
 * Entity DTO with description, code, comments and an optional ErgodotisId;
 * ProtypoMisthodosiasDetailDto extends it with a list.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class ProtypoMisthodosiasListDto : EntityDto<int>
    {
        public string Perigrafi { get; set; }
        public string KodikosTaldevel { get; set; }
        public string Sxolia { get; set; }
        public int? ErgodotisId { get; set; }
    }
}
