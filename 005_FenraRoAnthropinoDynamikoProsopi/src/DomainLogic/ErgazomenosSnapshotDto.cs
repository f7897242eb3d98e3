/*
 * Holds a flat IProsopo record stamped with SnapshotDate, mixing raw ids and nullable enums with
 * text fields that already hold descriptions. Properties marked with TaldevelExportExcel carry a
 * Greek caption in Perigafi and a numeric Order; ids, raw enums and several dates have no such
 * attribute. Each of the seven nullable enums has a get-only Description companion that returns
 * EnumHelper.GetDescription for the value, or null when the enum is null. Three of these
 * companions carry the export attribute themselves. Nothing here validates or computes the stored
 * fields, so callers fill every one directly.
 */
using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class ErgazomenosSnapshotDto : IProsopo
    {
        /// <summary>
        /// Backing field for ErgazomenosId; the property reads and writes it with no extra logic,
        /// so it behaves like an auto-property.
        /// </summary>
        private int _ergazomenosId;
        /// <summary>
        /// Non-nullable, so a snapshot built without setting it reads DateTime.MinValue.
        /// </summary>
        public DateTime SnapshotDate { get; set; }
        public int ErgazomenosId
        {
            get => _ergazomenosId;
            set => _ergazomenosId = value;
        }


        public int ErgodotisId { get; set; }
        /// <summary>
        /// The attribute's sequence lives in the Order values, not in declaration order: Kodikos is
        /// declared before Afm but has Order 220 against Afm's 80.
        /// </summary>
        [TaldevelExportExcel(Perigafi = "Κωδικός", Order = 220)]
        public string Kodikos { get; set; }
        public string PaliosKodikos { get; set; }
        [TaldevelExportExcel(Perigafi = "ΑΦΜ", Order = 80)]
        public string Afm { get; set; }
        [TaldevelExportExcel(Perigafi = "ΑΜΚΑ", Order = 90)]
        public string Amka { get; set; }

        public string AmIka { get; set; }
        public KatastasiErgazomenou? KatastasiErgazomenou { get; set; }
        /// <summary>
        /// Onoma is declared before Eponimo but carries Order 20, against Eponimo's 10.
        /// </summary>
        [TaldevelExportExcel(Perigafi = "Όνομα", Order = 20)]
        public string Onoma { get; set; }
        [TaldevelExportExcel(Perigafi = "Επώνυμο", Order = 10)]
        public string Eponimo { get; set; }
        [TaldevelExportExcel(Perigafi = "Πατρώνυμο", Order = 30)]
        public string OnomaPatros { get; set; }
        [TaldevelExportExcel(Perigafi = "Μητρώνυμο", Order = 100)]
        public string OnomaMitros { get; set; }
        [TaldevelExportExcel(Perigafi = "Είδος Ταυτότητας", Order = 580)]
        public string EidosTaftotitas { get; set; }
        [TaldevelExportExcel(Perigafi = "ΑΔΤ", Order = 140)]
        public string ArithmosTaftotitas { get; set; }
        [TaldevelExportExcel(Perigafi = "Χώρα", Order = 590)]
        public string Chora { get; set; }
        [TaldevelExportExcel(Perigafi = "Ημ. Γέννησης", Order = 120)]
        public DateTime? ImerominiaGennisis { get; set; }
        public DateTime? ImerominiaMonimopoiisis { get; set; }
        public Fylo? Fylo { get; set; }

        public string EmailErgasias { get; set; }

        /// <summary>
        /// A nullable bool, so a snapshot can leave it unknown, unlike ArithmosPaidion below, which
        /// is a plain int and reads 0 when unset.
        /// </summary>
        [TaldevelExportExcel(Perigafi = "Ασφ. πριν το 93", Order = 420)]
        public bool? PalaiosAsfalismenos { get; set; }
        [TaldevelExportExcel(Perigafi = "ΔΟΥ", Order = 480)]
        public string Doy { get; set; }
        [TaldevelExportExcel(Perigafi = "Ετικέτες", Order = 630)]
        public string Etiketes { get; set; }
        [TaldevelExportExcel(Perigafi = "Περιοχή", Order = 520)]
        public string Periochi { get; set; }
        [TaldevelExportExcel(Perigafi = "Οδός", Order = 500)]
        public string Odos { get; set; }
        [TaldevelExportExcel(Perigafi = "Αριθμός", Order = 510)]
        public string Arithmos { get; set; }

        [TaldevelExportExcel(Perigafi = "ΤΚ", Order = 530)]
        public string TK { get; set; }
        [TaldevelExportExcel(Perigafi = "Email", Order = 450)]
        public string Email { get; set; }
        /// <summary>
        /// Stathero, KinitoErgasias and Kinito carry Orders 540, 541 and 542, which is the reverse
        /// of the order they are declared in.
        /// </summary>
        [TaldevelExportExcel(Perigafi = "Κινητό", Order = 542)]
        public string Kinito { get; set; }
        [TaldevelExportExcel(Perigafi = "Κινητό Εργασίας", Order = 541)]
        public string KinitoErgasias { get; set; }
        [TaldevelExportExcel(Perigafi = "Σταθερό", Order = 540)]
        public string Stathero { get; set; }
        [TaldevelExportExcel(Perigafi = "IBAN", Order = 560)]
        public string Iban { get; set; }
        [TaldevelExportExcel(Perigafi = "Τράπεζα", Order = 570)]
        public string Trapeza { get; set; }
        [TaldevelExportExcel(Perigafi = "Οικ. Κατάσταση", Order = 130)]
        public string OikogeneiakiKatastasi { get; set; }
        [TaldevelExportExcel(Perigafi = "Αρ. Παιδιών", Order = 150)]
        public int ArithmosPaidion { get; set; }
        [TaldevelExportExcel(Perigafi = "Ημ. Διορισμού", Order = 390)]
        public DateTime? ImerominiaDiorismou { get; set; }
        [TaldevelExportExcel(Perigafi = "Ημ. Ανάληψης Καθηκόντων", Order = 400)]
        public DateTime? ImerominiaAnalipsisKathikontwn { get; set; }
        public DateTime? ImerominiaTautotitas { get; set; }

        [TaldevelExportExcel(Perigafi = "Ημ. Αποχώρησης", Order = 460)]
        public DateTime? ImerominiaApoxorisis { get; set; }
        [TaldevelExportExcel(Perigafi = "Αιτιολογία Αποχώρησης", Order = 470)]
        public string AitiologiaApoxorisisPerigrafi { get; set; }
        /// <summary>
        /// The Symvasi ids and IsSymvasiEnergi carry no export attribute; in this group only
        /// EidosSymvasisPerigrafi, SymvasiApo and SymvasiEos are tagged.
        /// </summary>
        public bool? IsSymvasiEnergi { get; set; }
        public int? SymvasiId { get; set; }
        public int? SymvasiStoicheioTeleutaioId { get; set; }
        public int? EidosSymvasisId { get; set; }
        [TaldevelExportExcel(Perigafi = "Είδος Σύμβασης", Order = 160)]
        public string EidosSymvasisPerigrafi { get; set; }
        public SchesiErgasias? SchesiErgasias { get; set; }
        public EidosApascholisis? EidosApascholisis { get; set; }
        public EidosErgazomenou? EidosErgazomenou { get; set; }
        [TaldevelExportExcel(Perigafi = "Ημ. Έναρξης Σύμβασης", Order = 630)]
        public DateTime? SymvasiApo { get; set; }
        [TaldevelExportExcel(Perigafi = "Ημ. Λήξης Σύμβασης", Order = 630)]
        public DateTime? SymvasiEos { get; set; }
        public DateTime? SymvasiStoicheioTeleutaioApo { get; set; }
        [TaldevelExportExcel(Perigafi = "Έχει Βαρέα", Order = 380)]
        public bool? Varea { get; set; }
        public KatigoriaEkpaidefsis? KatigoriaEkpaidefsis { get; set; }
        /// <summary>
        /// KladosPerigrafi and EidikotitaPerigrafi are tagged text kept alongside the untagged
        /// KladosId and EidikotitaId, and nothing in this class keeps each id and its text in step.
        /// </summary>
        [TaldevelExportExcel(Perigafi = "Κλάδος", Order = 171)]
        public string KladosPerigrafi { get; set; }
        [TaldevelExportExcel(Perigafi = "Ειδικότητα", Order = 180)]
        public string EidikotitaPerigrafi { get; set; }
        public int? KladosId { get; set; }
        public int? EidikotitaId { get; set; }
        [TaldevelExportExcel(Perigafi = "Κλιμάκιο", Order = 151)]
        public string KlimakioPerigrafi { get; set; }
        [TaldevelExportExcel(Perigafi = "Βαθμός", Order = 152)]
        public string VathmosPerigrafi { get; set; }
        [TaldevelExportExcel(Perigafi = "Θέση", Order = 370)]
        public string TopothetiseisPerigrafi { get; set; }
        [TaldevelExportExcel(Perigafi = "Είδος Θέσης", Order = 365)]
        public string TyposThesisPerigrafi { get; set; }
        /// <summary>
        /// None of the Orario or Vardia fields carries an export attribute, including
        /// OrarioPerigrafi and the VardiaApo and VardiaEos dates.
        /// </summary>
        public int? OrarioId { get; set; }
        public string OrarioPerigrafi { get; set; }
        public EidosOrariou? EidosOrariou { get; set; }
        public int? VardiaId { get; set; }
        public string VardiaPerigrafi { get; set; }
        public DateTime? VardiaApo { get; set; }
        public DateTime? VardiaEos { get; set; }

        /// <summary>
        /// When KatastasiErgazomenou is null this returns null. When it is set, GetValueOrDefault
        /// yields that same member and its EnumHelper description is returned. Being get-only, it
        /// is worked out again on every read and cannot be assigned.
        /// </summary>
        [TaldevelExportExcel(Perigafi = "Κατάσταση", Order = 190)]
        public string KatastasiErgazomenouDescription
            => KatastasiErgazomenou == null ? null : EnumHelper.GetDescription(KatastasiErgazomenou.GetValueOrDefault());
        [TaldevelExportExcel(Perigafi = "Φύλο", Order = 110)]
        public string FyloDescription
            => Fylo == null ? null : EnumHelper.GetDescription(Fylo.GetValueOrDefault());
        /// <summary>
        /// SchesiErgasias, EidosApascholisis and EidosErgazomenou get the same null check and
        /// lookup, but their descriptions carry no export attribute.
        /// </summary>
        public string SchesiErgasiasDescription
            => SchesiErgasias == null ? null : EnumHelper.GetDescription(SchesiErgasias.GetValueOrDefault());
        public string EidosApascholisisDescription
            => EidosApascholisis == null ? null : EnumHelper.GetDescription(EidosApascholisis.GetValueOrDefault());
        public string EidosErgazomenouDescription
            => EidosErgazomenou == null ? null : EnumHelper.GetDescription(EidosErgazomenou.GetValueOrDefault());
        [TaldevelExportExcel(Perigafi = "Κατ. Εκπαίδευσης", Order = 170)]
        public string KatigoriaEkpaidefsisDescription
            => KatigoriaEkpaidefsis == null ? null : EnumHelper.GetDescription(KatigoriaEkpaidefsis.GetValueOrDefault());
        /// <summary>
        /// The same pattern applies for EidosOrariou, which is left untagged like the other Orario
        /// fields.
        /// </summary>
        public string EidosOrariouDescription
            => EidosOrariou == null ? null : EnumHelper.GetDescription(EidosOrariou.GetValueOrDefault());
    }
}
