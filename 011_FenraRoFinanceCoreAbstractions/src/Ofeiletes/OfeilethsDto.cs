/*
 * Full view of an Ofeilets record, covering identity, tax numbers, names, contact and address
 * parts, lookup ids with their Perigrafi texts, deactivation data and flags. Many properties carry
 * System.ComponentModel Description attributes holding Greek labels, which code can read by
 * reflection as captions; properties without one have no label. Diefthinsi is derived from the
 * address parts on every read, and OfeilethsDtoValidator requires four of the fields.
 */
using System;
using System.ComponentModel;

namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class OfeilethsDto
    {
        /// <summary>
        /// Id is a non-nullable long, so an unset dto reads 0.
        /// </summary>
        public long Id { get; set; }
        [Description("Επωνυμία")]
        public string Eponymia { get; set; }
        [Description("ΑΦΜ")]
        public string AFM { get; set; }
        /// <summary>
        /// ComputedAfm is stored as given, and nothing here derives it from XoraAfm and AFM.
        /// </summary>
        [Description("ΑΦΜ με κωδικό Χώρας")]
        public string ComputedAfm { get; set; }
        [Description("Αριθμός")]
        public string Arithmos { get; set; }
        [Description("Επώνυμο")]
        public string Eponymo { get; set; }
        public string Fax { get; set; }
        public string Kodikos { get; set; }
        [Description("Οδός")]
        public string Odos { get; set; }
        [Description("Όνομα")]
        public string Onoma { get; set; }
        [Description("Πόλη")]
        public string Poli { get; set; }
        [Description("Τηλέφωνο")]
        public string Tilefono { get; set; }
        [Description("Κινητό")]
        public string TilefonoKinito { get; set; }
        [Description("Τ.Κ.")]
        public string TaxidromikosKodikos { get; set; }
        [Description("eMail")]
        public string Email { get; set; }
        [Description("Αριθμός Αναγνωριστικού Εγγράφου")]
        public string ArithmosAnagnoristikouEggrafou { get; set; }
        [Description("Πατρώνυμο")]
        public string Patronymo { get; set; }
        [Description("Μητρώνυμο")]
        public string Mitronymo { get; set; }
        public string OnomateponymoSyzygou { get; set; }
        [Description("Διεύθυνση Ειδοποιητηριου")]
        public string DiefthinsiEidopitiriou { get; set; }
        /// <summary>
        /// Read-only and recomputed on each access. Odos comes first as is, then Arithmos,
        /// TaxidromikosKodikos (after the literal "Τ.Κ." with no space), Perioxh and Poli are each
        /// appended after a space, but only when they are not null or whitespace. Example: Odos
        /// "Ermou", Arithmos "5", TaxidromikosKodikos "10563", Perioxh "" and Poli "Athina" give
        /// "Ermou 5 Τ.Κ.10563 Athina". A null Odos concatenates as empty, so the result then starts
        /// with a space, and when every part is empty it is "".
        /// </summary>
        [Description("Διεύθυνση")]
        public string Diefthinsi => Odos + (string.IsNullOrWhiteSpace(Arithmos) ? "" : " " + Arithmos) + (string.IsNullOrWhiteSpace(TaxidromikosKodikos) ? "" : " Τ.Κ." + TaxidromikosKodikos) + (string.IsNullOrWhiteSpace(Perioxh) ? "" : " " + Perioxh) + (string.IsNullOrWhiteSpace(Poli) ? "" : " " + Poli);
        [Description("Ημ/νία Γέννησης")]
        public DateTime? HmeromhniaGennhshs { get; set; }
        public string DiakritikosTitlos { get; set; }
        public string Nomos { get; set; }
        [Description("Περιοχή")]
        public string Perioxh { get; set; }
        /// <summary>
        /// DoyId and DoyPerigrafi carry the same label, as do EpaggelmaId and EpaggelmaPerigrafi,
        /// so the label alone does not tell the id from its text.
        /// </summary>
        [Description("ΔΟΥ")]
        public int? DoyId { get; set; }
        [Description("Επάγγελμα")]
        public int? EpaggelmaId { get; set; }
        public int? KatigoriaId { get; set; }
        [Description("Είδος Αναγνωριστικού Εγγράφου")]
        public short? EidosAnagnoristikouEggrafouId { get; set; }
        public string EidosAnagnoristikouEggrafouPerigrafi { get; set; }
        [Description("Αιτιολογία Απενεργοποίησης")]
        public int? AitiologiaApenergopoihshsId { get; set; }
        public string AitiologiaApenergopoihshsPerigrafi { get; set; }
        [Description("Ημ/νία Απενεργοποίησης")]
        public DateTime? HmeromhniaApenergopoihshs { get; set; }
        public string SxoliaApenergopoihshs { get; set; }
        [Description("ΔΟΥ")]
        public string DoyPerigrafi { get; set; }
        [Description("Επάγγελμα")]
        public string EpaggelmaPerigrafi { get; set; }
        public string KatigoriaPerigrafi { get; set; }
        public bool? IsGenikiKivernisi { get; set; }
        [Description("Φυσικό Πρόσωπο")]
        public bool? IsFysikoProsopo { get; set; }
        public DateTime? HmerominiaGsis { get; set; }
        public string EidikaSxolia { get; set; }
        public string GenikaSxolia { get; set; }
        public string KalikratisOrganismos { get; set; }
        [Description("Χώρα ΑΦΜ")]
        public string XoraAfm { get; set; } = "EL";
    }
}
