/*
 * A list row whose equality and hash code depend only on Id, so rows with the same Id count as
 * duplicates in sets and dictionaries.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class StoicheioMisthodosiasOmadaListDto : EntityDto<int> 
    {
        public int? KodikosTaldevel { get; set; }
        public string? KodikosEmfanisis { get; set; }
        public string? Sintomografia { get; set; }
        public string Onoma { get; set; }
        public TyposOmadasStoicheiouMisthodosias TyposOmadas { get; set; }
        public string TyposOmadasPerigrafi { get; set; }
        public bool TaStoicheiaPrepeiNaStalounApd { get; set; }
        /// <summary>
        /// Gives "(X)" from the display code when there is no Taldevel code, otherwise the code
        /// plus a trailing space, such as "12 ".
        /// </summary>
        public string CombinedAA => KodikosTaldevel == null ? $"({KodikosEmfanisis})" : $"{KodikosTaldevel} ";
        public int? TameioId { get; set; }
        public string? TameioOnoma { get; set; }

        public override bool Equals(object obj)
        {
            // Any other type or null gives false.
            return obj is StoicheioMisthodosiasOmadaListDto && base.Id == ((StoicheioMisthodosiasOmadaListDto)obj).Id;
        }

        public override int GetHashCode()
        {
            // Built from the Id alone, the same value that Equals compares.
            return base.Id.GetHashCode();
        }
    }
}
