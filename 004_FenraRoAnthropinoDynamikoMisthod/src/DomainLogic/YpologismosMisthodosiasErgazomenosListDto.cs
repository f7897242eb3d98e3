/*
 * Holds one employee's row of a payroll calculation run for list and export views. It carries the
 * run's period and type, the employee's identity and contract, day and absence counts, status
 * flags and money totals. Most members are plain settable properties filled from outside. A few
 * are computed on every read: the EAP flag, the net payable and the two half-month EAP amounts.
 * Properties tagged with the export attribute carry a Greek header and an Order number. Equality
 * and hashing use a per-instance GUID instead of the entity key, so two rows match only when that
 * GUID is the same.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions.Helpers;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    /// <summary>
    /// Inherits its integer key from EntityDto&lt;int&gt;, but that key plays no part in Equals or
    /// GetHashCode below.
    /// </summary>
    public class YpologismosMisthodosiasErgazomenosListDto : EntityDto<int>
    {
        public KatastasiYpologismouMisthodosias KatastasiYpologismouMisthodosias { get; set; }
        public KatastasiYpologismouErgazomenou KatastasiYpologismouErgazomenou { get; set; }
        public KatigoriaEkpaidefsis? KatigoriaEkpaidefsis { get; set; }

        public DateTime ImerominiaApo { get; set; }
        public DateTime ImerominiaEos { get; set; }
        public int ErgazomenosId { get; set; }
        public int? ArcheioEapId { get; set; }
        public int? ArcheioEapProkatavolisId { get; set; }
        public string ArcheioEapPerigrafi { get; set; }
        /// <summary>
        /// Uses a lifted comparison on the nullable id, so null gives false, as do zero and
        /// negative values: null→false, 0→false, 7→true.
        /// </summary>
        public bool PigeEap => ArcheioEapId > 0;
        public DateTime? ImerominiaExoflisisEap { get; set; }
        public int EidosSymvasisId { get; set; }
        public int EidosSymvasis { get; set; }
        public int YpologismosMisthodosiasId { get; set; }
        public string YpologismosMisthodosiasAA { get; set; }
        public string YpologismosMisthodosiasPerigrafi { get; set; }
        public int YpologismosMisthodosiasEtos { get; set; }
        public int YpologismosMisthodosiasMinas { get; set; }
        public int YpologismosMisthodosiasEidosMisthodosiasId { get; set; }
        public string YpologismosMisthodosiasEidosMisthodosiasPerigrafi { get; set; }

        /// <summary>
        /// The export attribute pairs a header text with an Order value; this property and
        /// SynolaProkatavolon both use 89.
        /// </summary>
        [TaldevelExportExcel(Perigafi = "Ποσό Προκαταβολής ΕΑΠ", Order = 89)]
        public decimal PosoProkatavolisEap { get; set; }

        [TaldevelExportExcel(Perigafi = "Προκαταβολές", Order = 89)]
        public decimal SynolaProkatavolon { get; set; }

        [TaldevelExportExcel(Perigafi = "Αποδοχές", Order = 90)]
        public decimal SynolaApodoxwn { get; set; }

        /// <summary>
        /// Employer contributions are exported but are not subtracted in SynoloPliroteo.
        /// </summary>
        [TaldevelExportExcel(Perigafi = "Εργοδοτικές", Order = 100)]
        public decimal SynolaErgodotikwnEisforwn { get; set; }

        [TaldevelExportExcel(Perigafi = "Κρατήσεις", Order = 110)]
        public decimal SynolaKratisewn { get; set; }

        [TaldevelExportExcel(Perigafi = "Δάνεια", Order = 120)]
        public decimal SynolaDaneiwn { get; set; }

        [TaldevelExportExcel(Perigafi = "Φόροι", Order = 130)]
        public decimal SynolaForwn { get; set; }

        /// <summary>
        /// Recomputed on each read from the stored totals and never clamped, so it can go negative.
        /// For example, 1000 earnings − 150 deductions − 50 loans − 100 taxes − 200 advances = 500.
        /// PosoProkatavolisEap does not enter the sum.
        /// </summary>
        [TaldevelExportExcel(Perigafi = "Πληρωτέο", Order = 140)]
        public decimal SynoloPliroteo => SynolaApodoxwn - SynolaKratisewn - SynolaDaneiwn - SynolaForwn - SynolaProkatavolon;

        public string Kodikos { get; set; }

        [TaldevelExportExcel(Perigafi = "Α.Φ.Μ.", Order = 40)]
        public string Afm { get; set; }
        public string Amka { get; set; }

        [TaldevelExportExcel(Perigafi = "Επώνυμο", Order = 10)]
        public string Eponimo { get; set; }

        [TaldevelExportExcel(Perigafi = "Όνομα", Order = 20)]
        public string Onoma { get; set; }

        [TaldevelExportExcel(Perigafi = "Όνομα Πατρός", Order = 30)]
        public string OnomaPatros { get; set; }
        public string ErgazomenosFullPerigrafi { get; set; }

        [TaldevelExportExcel(Perigafi = "Είδος Σύμβασης", Order = 50)]
        public string EidosSymvasisPerigrafi { get; set; }

        [TaldevelExportExcel(Perigafi = "Λογαριασμός", Order = 70)]
        public string TrapezikoiLogariasmoi { get; set; }
        public string ErgazomenosKodikos { get; set; }
        public int SymvasiId { get; set; }
        public int? AnadromikoErgazomenosId { get; set; }
        public int OmadaYpologismouMisthodosiasId { get; set; }

        [TaldevelExportExcel(Perigafi = "Υπηρεσία", Order = 60)]
        public string OmadaYpologismouMisthodosias { get; set; }
        public EapAbDekapenthimero? EapAbDekapenthimero { get; set; }
        /// <summary>
        /// Each getter calls the CalculateEeapPliroteoAB helper with false and keeps one element of
        /// the returned pair: Item1 here and Item2 for B15. Reading both properties therefore runs
        /// the helper twice, and each result reflects the object's state at that moment.
        /// </summary>
        public decimal EapPliroteoA15 => this.CalculateEeapPliroteoAB(false).Item1;
        public decimal EapPliroteoB15 => this.CalculateEeapPliroteoAB(false).Item2;
        public int? EapPeriodosPliromisId { get; set; }
        public decimal ImeresErgasias { get; set; }
        public decimal ImeresAsfalisis { get; set; }
        public int ImeresApousias { get; set; }
        public int ImeresApergias { get; set; }
        public int LeptaApousias { get; set; }
        public int LeptaApergias { get; set; }
        public bool IsArxiki { get; set; }
        public bool IsAnadromiko { get; set; }
        public bool IsDimosioForeas { get; set; }
        public int? ARDilwsis { get; set; }
        public bool IsMeApallagi { get; set; }
        public int? KatastasiErgazomenou { get; set; }
        public bool IsYpoxreotikaKathestosApallagis { get; set; }
        public bool KatastasiErgazomenouAnadromikou { get; set; }
        public DateTime? YpoxreotikaKathestosApallagis { get; set; }
        public int KathestosApallagisDiagrafiAnadromikou { get; set; }
        public EidosMisthodosiasEnum EidosMetavolis { get; set; }
        public TypoiYpologismouAnadromikonEnum TypoiAnadromikwn { get; set; }
        public bool IsMetavoliEidous { get; set; }
        public bool ProeidopoihsiSfalmatwnYpologismou { get; set; }
        public string ErrorsInYpologismos { get; set; }
        public bool EinaiYpoxreotiki { get; set; }
        public bool EinaiArxikoErgazomeno { get; set; }
        public decimal? YpoxreotikiErgasiaPosostoProsafxisis { get; set; }
        public decimal? YpoxreotikiErgasiaPosostoMeiosis { get; set; }
        public string CalculatedByName { get; set; }
        public string UtcTicksEisagogis { get; set; }

        public string Sfalma { get; set; }
        /// <summary>
        /// A fresh GUID is generated on construction, so two rows built separately from identical
        /// data are unequal. The setter lets a caller carry an existing GUID over to another
        /// instance.
        /// </summary>
        public Guid UniqueId { get; set; } = Guid.NewGuid();

        public bool IsEmailApodeixisPliromisSent { get; set; }
        /// <summary>
        /// The is-check returns false for null and for unrelated types. An instance of a derived
        /// type with the same GUID counts as equal.
        /// </summary>
        public override bool Equals(object obj) => obj is YpologismosMisthodosiasErgazomenosListDto && (obj as YpologismosMisthodosiasErgazomenosListDto).UniqueId == UniqueId;
        /// <summary>
        /// Hashing the same GUID that Equals compares keeps the two consistent. Changing UniqueId
        /// while the row sits in a hashed set or dictionary would leave it under the wrong bucket.
        /// </summary>
        public override int GetHashCode() => UniqueId.GetHashCode();
    }
}
