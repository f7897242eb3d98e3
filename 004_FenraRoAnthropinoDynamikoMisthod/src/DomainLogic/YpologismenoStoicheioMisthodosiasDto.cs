using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    /// <summary>
    /// Ypologismeno Stoixeio Misthodosias Dto
    /// </summary>
    public class YpologismenoStoicheioMisthodosiasDto : EntityDto<int>, IStoicheioMisthodosias
    {
        /// <summary>
        /// Id Ypologismos Misthodosias Ergazomenos
        /// </summary>
        public int YpologismosMisthodosiasErgazomenosId { get; set; }
        /// <summary>
        /// Id Anadromikos Ergazomenos Stoicheio Synolo
        /// </summary>
        public int? AnadromikoErgazomenosStoicheioSynoloId { get; set; }
        /// <summary>
        /// Id Symvasi Stoicheio Misthodosias
        /// </summary>
        public int? SymvasiStoicheioMisthodosiasId { get; set; }
        /// <summary>
        /// Id Protypo Misthodosias Eidos Misthodosias Stoicheio
        /// </summary>
        public int? ProtypoMisthodosiasEidosMisthodosiasStoicheioId { get; set; }
        /// <summary>
        /// Id Eidos Symvasis Stoicheio Misthodosias
        /// </summary>
        public int EidosSymvasisStoicheioMisthodosiasId { get; set; }
        /// <summary>
        /// Imerominia Apo
        /// </summary>
        public DateTime ImerominiaApo { get; set; }
        /// <summary>
        /// Imerominia Eos
        /// </summary>
        public DateTime ImerominiaEos { get; set; }
        /// <summary>
        /// Synartisi Typou Ypologismou
        /// </summary>
        public string SynartisiTypouYpologismou { get; set; }
        /// <summary>
        /// Poso Ypologismou
        /// </summary>
        public decimal PosoYpologismou { get; set; }
        /// <summary>
        /// Pososto
        /// </summary>
        public decimal Pososto { get; set; }
        /// <summary>
        /// Poso
        /// </summary>
        public decimal Poso { get; set; }
        /// <summary>
        /// Imeres Energo
        /// </summary>
        public int ImerersEnergo { get; set; }
        /// <summary>
        /// Poso Epidotisis IKA
        /// </summary>
        public decimal PosoEpidotisisIka { get; set; }
        /// <summary>
        /// Imeres Apousias
        /// </summary>
        public int ImeresApousias { get; set; }
        /// <summary>
        /// Lepta Apousias
        /// </summary>
        public int LeptaApousias { get; set; }
        /// <summary>
        /// Id Misthologiko Klimakio
        /// </summary>
        public int? MisthologikoKlimakioId { get; set; }
        /// <summary>
        /// Eidiki Forma Ypologismou
        /// </summary>
        public EidikiFormaYpologismou? FormaYpologismou { get; set; }
        /// <summary>
        /// Omada Kodikos Emfanisis
        /// </summary>
        public string OmadaKodikosEmfanisis { get; set; }
        /// <summary>
        /// AA Emfanisis
        /// </summary>
        public string AAEmfanisis { get; set; }
        /// <summary>
        /// Analytika Eidikis Formas Ypologismou
        /// </summary>
        public DedomenaEidikisFormasYpologismouDto DedomenaEidikisFormasYpologismou { get; set; }
        /// <summary>
        /// Typos Omadas Stoicheiou Misthodosias
        /// </summary>
        public TyposOmadasStoicheiouMisthodosias TyposOmadasStoicheiouMisthodosias { get; set; }
        /// <summary>
        /// Typos Anadromikon
        /// </summary>
        public TyposAnadromikon? TyposAnadromikon { get; set; }
        /// <summary>
        /// True an epitrepetai allagi posou ston ypologismo
        /// </summary>
        public bool EpirepetaiAllagiPosouStonYpologismo
        {
            // Only items whose group type is Daneio accept a manual amount change during the
            // calculation. Every other group type, including Apodochi, returns false here.
            get
            {
                // The check compares only the group type. Poso, Pososto and the user-edit flags
                // play no part in it.
                if (TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Daneio)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// True an epitrepetai allagi energon imeron ston ypologismo
        /// </summary>
        public bool EpirepetaiAllagiEnergonImeronStonYpologismo
        {
            // Active days can be edited only for an Apodochi item with a zero Pososto. An Apodochi
            // item with any non-zero Pososto, such as 10, is locked.
            get
            {
                // The Pososto comparison uses exact decimal equality. A value like 0.00 still
                // counts as zero, because decimal equality ignores scale.
                if (Pososto == 0 && TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Apodochi)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// O Xristis exei allaxei energes imeres xeirokinita
        /// </summary>
        public bool ImerersEnergoTropoiimenesApoXristi { get; set; }
        /// <summary>
        /// Modifier User id gia to imeres energo
        /// </summary>
        public string ImerersEnergoModifierUserId { get; set; }
        /// <summary>
        /// O Xristis exei allaxei to poso xeirokinita
        /// </summary>
        public bool PosoTropoiimenoApoXristi { get; set; }
        /// <summary>
        /// Modifier User id gia to poso
        /// </summary>
        public string PosoModifierUserId { get; set; }
        /// <summary>
        /// Omada Kodikos Taldevel
        /// </summary>
        public int? OmadaKodikosTaldevel { get; set; }
        /// <summary>
        /// Kodikos Taldevel
        /// </summary>
        public int? KodikosTaldevel { get; set; }
        /// <summary>
        /// Perigrafi KPK
        /// </summary>
        public string PerigrafiKPK { get; set; }
        /// <summary>
        /// Omada Kodokos Emfanisis + combined OmadaTaldevel
        /// </summary>
        public string CombinedOmadaKodikos => OmadaKodikosEmfanisis + (OmadaKodikosTaldevel.HasValue ? $"(ΚΕ:{OmadaKodikosTaldevel})" : "");
        /// <summary>
        /// Combined Stoixeio kodikis Emfanisis + Kodikos Egritou
        /// </summary>
        public string CombinedStoicheioKodikos => AAEmfanisis + (KodikosTaldevel.HasValue ? $"(ΚΕ:{KodikosTaldevel})" : "");

    }
}
