/*
 * Request payload made of nullable ids and dates, a nested EisprakteoAxiografoDto, a list of
 * TriplotipoEggrafiForGrammatio id and amount pairs, and a list of integer Apodeixeis; nothing
 * here validates or fills in defaults.
 */
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Grammatia
{
    public class CreateGrammatioRequest
    {
        /// <summary>
        /// Every scalar here is nullable, so an unset value stays null instead of becoming zero.
        /// </summary>
        public short? EidosEispraksisId { get; set; }

        public long? OfeiletisId { get; set; }

        public DateTime? HmerominiaEkdosis { get; set; }

        public int? SeiraId { get; set; }

        public int? EkdotisId { get; set; }

        public string Perigrafi { get; set; }

        public int? AitiologiaId { get; set; }

        public int? KatigoriaOfeiletiId { get; set; }

        public int? TrapezikosLogariasmosId { get; set; }

        public EisprakteoAxiografoDto Axiografo { get; set; }

        public IList<TriplotipoEggrafiForGrammatio> EggrafesTriplotipon { get; set; }

        public IList<int> Apodeixeis { get; set; }
    }

    /// <summary>
    /// Pairs a long Id with a decimal Poso, and the list above can hold several of these.
    /// </summary>
    public class TriplotipoEggrafiForGrammatio
    {
        public long Id { get; set; }

        public decimal Poso { get; set; }
    }
}
