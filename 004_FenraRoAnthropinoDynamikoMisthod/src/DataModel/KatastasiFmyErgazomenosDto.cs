/*
 * One employee's line on an FMY statement, shaped for Excel export and for filtering. Attributed
 * properties each give a column header and an Order value. Unattributed properties hold
 * user-edited text, the ids linking the line to the statement, employee and earnings type, and the
 * filter lists.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class KatastasiFmyErgazomenosDto : EntityDto<int>
    {
        [TaldevelExportExcelAttribute(Perigafi = "Μήνας", Order = 0)]
        public int Minas { get; set; }

        /// <summary>
        /// Order 20 places this column after Eponimo (10) and before OnomaPatros (30), even though
        /// it is declared first; Order, not declaration order, ranks the columns.
        /// </summary>
        [TaldevelExportExcelAttribute(Perigafi = "Όνομα", Order = 20)]
        public string Onoma { get; set; }

        [TaldevelExportExcelAttribute(Perigafi = "Επώνυμο", Order = 10)]
        public string Eponimo { get; set; }

        [TaldevelExportExcelAttribute(Perigafi = "Α.Φ.Μ.", Order = 40)]
        public string Afm { get; set; }

        [TaldevelExportExcelAttribute(Perigafi = "Όνομα Πατρός", Order = 30)]
        public string OnomaPatros { get; set; }

        [TaldevelExportExcelAttribute(Perigafi = "Αλλοδαπός", Order = 50)]
        public bool IsAllodapos { get; set; }

        [TaldevelExportExcelAttribute(Perigafi = "Χώρα Φορολόγησης", Order = 60)]
        public string ChoraForologisis { get; set; }

        /// <summary>
        /// Held as an int, so the rate can only be a whole number.
        /// </summary>
        [TaldevelExportExcelAttribute(Perigafi = "Φορολογικός Συντελεστής", Order = 70)]
        public int ForologikosSyntelestis { get; set; }
        
        /// <summary>
        /// Not nullable, so a line without a retroactive year still holds the default 0.
        /// </summary>
        [TaldevelExportExcelAttribute(Perigafi = "Έτος Αναδρομικών", Order = 80)]
        public int EtosAnadromikon { get; set; }

        [TaldevelExportExcelAttribute(Perigafi = "Διάταξη Απαλλαγής", Order = 90)]
        public string DiataxiApallagis { get; set; }

        /// <summary>
        /// Nullable, so an unknown count stays null instead of being read as 0.
        /// </summary>
        [TaldevelExportExcelAttribute(Perigafi = "Αριθμός Τέκων", Order = 100)]
        public int? ArithmosTeknon { get; set; }

        [TaldevelExportExcelAttribute(Perigafi = "Τύπος Αποδοχών", Order = 110)]
        public string FmyTyposApodoxonPerigrafi { get; set; }

        [TaldevelExportExcelAttribute(Perigafi = "Μικτά", Order = 120)]
        public decimal Mikta { get; set; }

        [TaldevelExportExcelAttribute(Perigafi = "Καθαρά", Order = 130)]
        public decimal Kathara { get; set; }

        [TaldevelExportExcelAttribute(Perigafi = "Κρατήσεις", Order = 140)]
        public decimal Kratiseis { get; set; }

        [TaldevelExportExcelAttribute(Perigafi = "Φόρος", Order = 150)]
        public decimal Foros { get; set; }

        [TaldevelExportExcelAttribute(Perigafi = "Ειδική Εισφορά", Order = 160)]
        public decimal EidikiEisfora { get; set; }

        [TaldevelExportExcelAttribute(Perigafi = "Χαρτόσημο", Order = 170)]
        public decimal Chartosimo { get; set; }

        [TaldevelExportExcelAttribute(Perigafi = "Χαρτόσημο ΟΓΑ", Order = 180)]
        public decimal OgaChartosimou { get; set; }

        /// <summary>
        /// The three UserEdited values are strings rather than decimals, and they carry no export
        /// attribute.
        /// </summary>
        public string UserEditedTyposApodoxon { get; set; }

        public string UserEditedMikta { get; set; }

        public string UserEditedKathara { get; set; }

        /// <summary>
        /// These link ids have no header or Order attribute, so they are not given a column.
        /// </summary>
        public int FmyTyposApodoxonId { get; set; }

        public int KatastasiFmyId { get; set; }

        public int ErgazomenosId { get; set; }

        /// <summary>
        /// What the employees list of a statement filters by, beside the columns above.
        /// </summary>
        public List<int> EidiSymvasis { get; set; }

        public List<int> OmadaMisthodosias { get; set; }

        public List<int> Kladoi { get; set; }

        public List<int> Eidikotites { get; set; }

        public List<int> TypoiApodoxon { get; set; }

        /// <summary>
        /// Nullable, so a line may carry no KatastasiFmySymfoniaPoson value.
        /// </summary>
        public KatastasiFmySymfoniaPoson? KatastasiFmySymfoniaPoson { get; set; }

        public bool ExeiEpeksergastei { get; set; }
    }
}
