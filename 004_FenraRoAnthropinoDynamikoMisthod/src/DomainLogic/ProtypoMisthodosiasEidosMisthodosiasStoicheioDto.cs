/*
 * Entity DTO implementing IStoicheioMisthodosias, carrying dates, ids, text fields, enum values
 * and an optional amount, plus two computed display codes built from the display strings and
 * optional numeric codes.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class ProtypoMisthodosiasEidosMisthodosiasStoicheioDto:EntityDto<int>, IStoicheioMisthodosias
    {
        public string ProtypoMisthodosiasEidosMisthodosiasStoicheioKodikosTaldevel { get; set; }
        public DateTime ImerominiaApo { get; set; }
        public DateTime? ImerominiaEos { get; set; }
        public int StoicheioMisthodosiasProtypoId { get; set; }
        public int? PerigrafiEktyposisId { get; set; }
        public string PerigrafiEktyposis { get; set; }
        public string ProtypoSyntomografia { get; set; }
        public string OmadasTyposPerigrafi { get; set; }
        public int ProtypoMisthodosiasEidosMisthodosiasId { get; set; }
        public TyposOmadasStoicheiouMisthodosias TyposOmadasStoicheiouMisthodosias { get; set; }
        public int? OmadaKodikosTaldevel { get; set; }
        public string StoicheioMisthodosiasEktyposiPerigrafi { get; set; }

        /// <summary>
        /// Poso is nullable, so null stays distinct from an amount of zero.
        /// </summary>
        public decimal? Poso { get; set; }
        public bool AllowEditPoso { get; set; }

        public int? KodikosTaldevel { get; set; }
        public EidikiFormaYpologismou? FormaYpologismou { get; set; }

        public string OmadaKodikosEmfanisis { get; set; }
        public string AAEmfanisis { get; set; }

        /// <summary>
        /// The "(ΚΕ:n)" suffix is added only when the numeric code is set. For example, "A1" with 7
        /// gives "A1(ΚΕ:7)" and "A1" with null gives "A1". A null display string concatenates as
        /// empty, so 7 alone gives "(ΚΕ:7)".
        /// </summary>
        public string CombinedOmadaKodikos => OmadaKodikosEmfanisis + (OmadaKodikosTaldevel != null ? $"(ΚΕ:{OmadaKodikosTaldevel})" : "");
        /// <summary>
        /// Same pattern, using AAEmfanisis and KodikosTaldevel.
        /// </summary>
        public string CombinedStoicheioKodikos => AAEmfanisis + (KodikosTaldevel != null ? $"(ΚΕ:{KodikosTaldevel})" : "");
    }
}
