/*
 * Pairs a DinamikiProvoli's header fields with its filter definitions; DinamikiProvoliFilterDto is
 * the same type the detail DTO uses for its Parameters list.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public class DinamikiProvoliWithFitlersDto : EntityDto<int>
    {
        [MaxLength(200)]
        public string Perigrafi { get; set; }

        public string Plirofories { get; set; }

        public HrApp HrAppAfora { get; set; }

        /// <summary>
        /// Left null by default, unlike Parameters on the detail DTO, which starts as an empty
        /// list.
        /// </summary>
        public List<DinamikiProvoliFilterDto> Filters { get; set; }
    }

    public class DinamikiProvoliFilterDto
    {
        public int Order { get; set; }

        public bool Required { get; set; }

        public string Perigrafi { get; set; }

        public string ParameterName { get; set; }

        public ConfigurationType TyposPediou { get; set; }

        public string UrlPigisDedomenon { get; set; }

        public string ProepilegmeniTimi { get; set; }

        public string ProepilegmeniTimiPerigrafes { get; set; }
    }
}
