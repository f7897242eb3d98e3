/*
 * Settings bag in which every member is nullable: default DoyId, KatigoriaOfeiletiId and
 * EidosAnagnoristikouEggrafouId, plus three on/off switches.
 */
namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class OfeilethsOptionsDto
    {
        public int? DoyId { get; set; }
        public int? KatigoriaOfeiletiId { get; set; }
        /// <summary>
        /// This id is int? here but short? on OfeilethsDto, so copying it across needs a narrowing
        /// cast.
        /// </summary>
        public int? EidosAnagnoristikouEggrafouId { get; set; }
        public bool? EponymiaIncludeMitronymo { get; set; }
        public bool? HideDisabled { get; set; }
        public bool? PrintLigmeniEnimerotira { get; set; }
    }
}
