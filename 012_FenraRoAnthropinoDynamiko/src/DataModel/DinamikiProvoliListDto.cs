/*
 * Integer-keyed summary shape of a DinamikiProvoli; the detail DTO extends it, so any field added
 * here also appears there.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public class DinamikiProvoliListDto : EntityDto<int>
    {
        public bool Energi { get; set; }

        public string KodikosTaldevel { get; set; }

        public string Group { get; set; }

        [MaxLength(200)]
        public string Perigrafi { get; set; }

        public HrApp HrAppAfora { get; set; }

        public string Plirofories { get; set; }
    }
}
