/*
 * Holds the widest warehouse slip shape. It covers type, purpose and shipment ids, places, dates,
 * numbering and decimal totals. It also has a Synalasomenos block and an Ofeilethς block of copied
 * identity and address fields. It adds department and year ids, a linked parastatiko, contract and
 * slip-origin references, and a list of DeltioApothikisEggrafiDto lines. It holds no logic.
 * Totals, copied fields and the line list are only as consistent as the code that fills them.
 */
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class DeltioApothikisDto
    {
        public int Id { get; set; }
        /// <summary>
        /// Non-nullable here, unlike the int? of the same name on the other slip DTOs, so it reads
        /// 0 when never set.
        /// </summary>
        public int EidosDeltiouApothikisId { get; set; }
        public int? SkoposDiakinisisId { get; set; }
        public int? TroposApostolisId { get; set; }
        public int? TroposPliromisId { get; set; }

        public string ToposProorismouPerigrafi { get; set; }
        public string ToposFortosisPerigrafi { get; set; }

        public DateTime? HmerominiaKataxorisis { get; set; }
        public DateTime? HmerominiaParalavis { get; set; }
        public DateTime? HmerominiaApostolis { get; set; }
        public DateTime HmerominiaEkdosis { get; set; }

        public int? Arithmos { get; set; }
        public string Seira { get; set; }

        /// <summary>
        /// Header totals are independent nullable decimals. Nothing here sums the lines or derives
        /// KathariAxia from SinolikiAxia and EkptosiAxia.
        /// </summary>
        public decimal? SinolikiAxia { get; set; }
        public decimal? EkptosiAxia { get; set; }
        public decimal? KathariAxia { get; set; }
        public decimal? AxiaFpa { get; set; }

        /// <summary>
        /// SynalasomenosId is an int?, while OfeilethsId further down is a long?. The two blocks
        /// are separate copies, each with its own set of string fields.
        /// </summary>
        public int? SynalasomenosId { get; set; }
        public string SynalasomenosDoy { get; set; }
        public string SynalasomenosOnoma { get; set; }
        public string SynalasomenosEponimo { get; set; }
        public string SynalasomenosEponymia { get; set; }
        public string SynalasomenosEpaggelma { get; set; }
        public string SynalasomenosAfm { get; set; }
        public string SynalasomenosTelephone { get; set; }
        public string SynalasomenosFax { get; set; }
        public string SynalasomenosKodikos { get; set; }
        public string SynalasomenosOdos { get; set; }
        public string SynalasomenosPoli { get; set; }
        public string SynalasomenosTK { get; set; }
        public decimal? SynalasomenosYpoloipo { get; set; }
        public string SynalasomenosNumero { get; set; }

        public long? KaExodonId { get; set; }
        public DateTime? HmerominiaMetavolis { get; set; }
        public decimal? DiathesimoEntalthen { get; set; }

        public int? TmimaId { get; set; }
        public int? TmimaAA { get; set; }

        public int? YpiresiaAA { get; set; }
        public decimal? Kratiseis { get; set; }
        public int? EtosXrisisId { get; set; }

        public int? KataxoritisId { get; set; }
        public int? YpefthinosParalavisId { get; set; }
        public bool? IsOraEkdosisKeni { get; set; }
        public int? ParastatikoId { get; set; }
        public string YpefthinosParalavisOnoma { get; set; }
        public int? ArmodiosYpalilosId { get; set; }

        public string Paratiriseis { get; set; }
        public int? EkdotisId { get; set; }

        public string ParastatikoSeira { get; set; }
        public string ParastatikoArithmos { get; set; }
        public DateTime? ParastatikoHmerominiaEkdosis { get; set; }

        /// <summary>
        /// Holds the id of another slip when this one came from it. It is null for a slip without
        /// such a link.
        /// </summary>
        public int? AutoCreatedByDeltioApostolisId { get; set; }

        public int? SimeioAnalosisId { get; set; }

        /// <summary>
        /// A free string kept as given. Nothing here parses or checks it.
        /// </summary>
        public string TimologioInfoOriginal { get; set; }

        public int? SimvasiId { get; set; }

        public long? OfeilethsId { get; set; }
	    public string OfeilethsEponymia { get; set; }
        public string OfeilethsEponymo { get; set; }
        public string OfeilethsOnoma { get; set; }
        public string OfeilethsKodikos { get; set; }
        public string OfeilethsAfm { get; set; }
        public string OfeilethsDoy { get; set; }
        public string OfeilethsEpaggelma { get; set; }
        public string OfeilethsOdos { get; set; }
        public string OfeilethsArithmos { get; set; }
        public string OfeilethsTK { get; set; }
        public string OfeilethsPoli { get; set; }
        public string OfeilethsTilefono { get; set; }
        public string OfeilethsPatronymo { get; set; }

        public IList<DeltioApothikisEggrafiDto> Eggrafes { get; set; }

        public DeltioApothikisDto()
        {
            // The list starts empty, so a new slip can take lines straight away. The setter can
            // still swap it out.
            Eggrafes = new List<DeltioApothikisEggrafiDto>();
        }
    }
}
