/*
 * Holds the row described below, plus two subclasses. EidosAdeiasOrioReport adds only
 * AllMonadesPerigrafi. EidosAdeiasOrioDtoExportExcel adds the Ergazomenos column at Order 0,
 * EidosAdeiasPerigrafi at 1, and read-only text columns at 6, 7 and 9. With the inherited
 * attributes, the export columns run: 0 Ergazomenos, 1 EidosAdeiasPerigrafi, 2 Apo, 3 Eos, 4
 * Imeres, 5 ImeresProigoumenouYpoloipou, 6 pending text, 7 approved text, 8
 * YpoloipomenesImeresDescription, 9 exclusion flag text and 10 Sxolia. Amounts come as decimal
 * Imeres fields, integer Lepta counterparts and matching Description strings. Apart from the
 * computed properties, nothing here derives them, so they must be filled by the caller.
 */
using System;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.Core.Extensions;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    /// <summary>
    /// Leave allowance and balance row for one employee and one leave type. The TaldevelExportExcel
    /// Order values fix the spreadsheet column order, and GroupPerigafi puts columns under a shared
    /// header.
    /// </summary>
    [EntityType("EidosAdeiasOrio")]
    public class EidosAdeiasOrioDto : EntityDto<int>
    {
        /// <summary>
        /// Recomputed on every read from the EidosAdeias text with ConvertGreekToLatin applied. A
        /// null EidosAdeias still yields the literal suffix, because string concatenation treats
        /// null as empty.
        /// </summary>
        public string UniqueId => (this.EidosAdeias+"_ErgazomenosId").ConvertGreekToLatin();
        public int ErgazomenosId { get; set; }
        public string Onoma { get; set; }
        public string Eponimo { get; set; }
        public string ErgazomenosFullPerigrafi { get; set; }
        [TaldevelExportExcel(Perigafi = "Από", Order = 2)]
        public DateTime Apo { get; set; } = DateTime.Now;

        [TaldevelExportExcel(Perigafi = "Έως", Order = 3)]
        public DateTime Eos { get; set; } = DateTime.Now;

        [TaldevelExportExcel(Perigafi = "Ημέρες", Order = 4, GroupPerigafi = "Ημέρες Ορίου")]
        public decimal? Imeres { get; set; }

        [TaldevelExportExcel(Perigafi = "Ημέρες προηγούμενου υπολοίπου", Order = 5, GroupPerigafi = "Ημέρες Ορίου")]
        public decimal? ImeresProigoumenouYpoloipou { get; set; }

        public DateTime? ImerominiaLixisProigoumenouYpoloipou { get; set; }

        [TaldevelExportExcel(Perigafi = "Σχόλια", Order = 10)]
        public string Sxolia { get; set; }

        public bool ExaireitaiApoAftomatoYpologismo { get; set; }

        public const string PerigrafiSynoloyAnarrotikonEtousPouProsmetrontai = "Σύνολο Αναρρωτικών Έτους που Προσμετρώνται";
        public const string PerigrafiSynoloyAnarrotikon5Etias = "Σύνολο Αναρρωτικών 5-Έτίας";
        public const string PerigrafiSynolouVraxyxronionAnarrotikon = "Σύνολο Βραχυχρόνιων Αναρρωτικών";
        /// <summary>
        /// Compares only calendar years: Apo in December with Eos in the next January gives true,
        /// while two different months of one year give false.
        /// </summary>
        public bool IsCrossYear => this.Apo.Year != this.Eos.Year;
        public bool IsHidden { get; set; }

        /// <summary>
        /// The four decimal counters start at 0m rather than null, so totals can be added to them
        /// without null checks.
        /// </summary>
        public decimal ThetikesImeres { get; set; } = 0m;
        public decimal EkkremeisImeres { get; set; } = 0m;
        public decimal ThetikesImeresApoProigoumenoYpoloipo { get; set; } = 0m;
        public decimal EkkremeisImeresApoProigoumenoYpoloipo { get; set; } = 0m;
        
        /// <summary>
        /// Unlike the counters above, these three are nullable, so null stays distinct from a
        /// computed zero.
        /// </summary>
        public decimal? ImeresMaziMeProigoumenoYpoloipo { get; set; }
        public decimal? YpoloipomenesImeres { get; set; }
        public decimal? YpoloipomenesImeresProigoumenouYpoloipou { get; set; }

        public string PerigrafiSynolikouYpoloipou { get; set; }
       
        /// <summary>
        /// Integer counterparts of the decimal fields above, also starting at zero.
        /// </summary>
        public int ThetikaLepta { get; set; } = 0;
        public int EkkremiLepta { get; set; } = 0;
        public int ThetikaLeptaApoProigoumenoYpoloipo { get; set; } = 0;
        public int EkkremiLeptaApoProigoumenoYpoloipo { get; set; } = 0;

        public int LeptaMaziMeProigoumenoYpoloipo { get; set; } = 0;
        public int YpoloipomenaLepta { get; set; } = 0;
        public int YpoloipomenaLeptaProigoumenouYpoloipou { get; set; } = 0;
        public int EidosAdeiasId { get; set; }
        public string EidosAdeias { get; set; }
        public TyposAdeias TyposAdeias { get; set; }
        /// <summary>
        /// Computed on each read by GetDescription on the current TyposAdeias value.
        /// </summary>
        public string TyposAdeiasPerigrafi => TyposAdeias.GetDescription();
        
        public bool EidosAdeiasDexetaiOligoores { get; set; }
        public bool EidosAdeiasFainetaiStonPinakaOrion { get; set; }
        public bool EidosAdeiasEinaiAnarotiki { get; set; }
        public bool EidosAdeiasDenProsmetrataiSeAnarrotikes5Etias { get; set; }
        public bool EidosAdeiasApaiteitaiApofasiEgkrisis { get; set; }
        public bool EidosAdeiasMetranePantaSKKaiArgies { get; set; }
        public bool EidosAdeiasThaProtatheiGiaYgeionomiki { get; set; }
        public bool YparxeiPaliOrioGiaToEidosAdeiasStoDiastimaAfto { get; set; }

        /// <summary>
        /// Text forms of the matching numeric fields. The export subclass joins the Thetikes and
        /// Ekkremeis pairs into columns 7 and 6.
        /// </summary>
        public string ThetikesImeresApoProigoumenoYpoloipoDescription { get; set; }
        public string EkkremeisImeresApoProigoumenoYpoloipoDescription { get; set; }
        public string ThetikesImeresDescription { get; set; }
        public string EkkremeisImeresDescription { get; set; }
        /// <summary>
        /// The only remaining-balance value exported, as text in column 8.
        /// </summary>
        [TaldevelExportExcel(Perigafi = "Υπολοιπόμενες Ημέρες", Order = 8)]
        public string YpoloipomenesImeresDescription { get; set; }
        public string YpoloipomenesImeresProigoumenouYpoloipouDescription { get; set; }
        public string ExtraInfo { get; set; }
    }

    public class EidosAdeiasOrioReport : EidosAdeiasOrioDto
    {
        public string AllMonadesPerigrafi { get; set; }
    }

    /// <summary>
    /// Export shape: the attributes on this class and its base decide which properties become
    /// spreadsheet columns and in what order.
    /// </summary>
    public class EidosAdeiasOrioDtoExportExcel : EidosAdeiasOrioDto
    {
        /// <summary>
        /// First column; holds an ErgazomenosExportExcel object rather than a single value.
        /// </summary>
        [TaldevelExportExcel(Order = 0)]
        public ErgazomenosExportExcel Ergazomenos { get; set; }

        [TaldevelExportExcel(Perigafi = "Είδος Άδειας", Order = 1)]
        public string EidosAdeiasPerigrafi { get; set; }

        [TaldevelExportExcel(Perigafi = "Εξαιρείτεαι από ημέρες υπολογισμού", Order = 9)]
        public string ExaireitaiApoAftomatoYpologismoDescription => ExaireitaiApoAftomatoYpologismo ? "Ναι" : "Όχι";

        [TaldevelExportExcel(Perigafi = "Εγκεκριμένες", Order = 7, GroupPerigafi = "Ημέρες Αδειών")]
        public string EgkekrimenesImeresExcelDescription => this.ThetikesImeresDescription + (this.ThetikesImeresApoProigoumenoYpoloipo > 0m ? "(" +this.ThetikesImeresApoProigoumenoYpoloipoDescription+" προηγ.ετών)" : "");

        /// <summary>
        /// Order 6 places this pending column before the approved one at 7, although it is declared
        /// after it; both share the "Ημέρες Αδειών" group header.
        /// </summary>
        [TaldevelExportExcel(Perigafi = "Εκκρεμείς", Order = 6, GroupPerigafi = "Ημέρες Αδειών")]
        public string EkkremeisImeresExcelDescription => this.EkkremeisImeresDescription + (this.EkkremeisImeresApoProigoumenoYpoloipo > 0m ? "(" +this.EkkremeisImeresApoProigoumenoYpoloipoDescription+" προηγ.ετών)" : "");
    }
}
