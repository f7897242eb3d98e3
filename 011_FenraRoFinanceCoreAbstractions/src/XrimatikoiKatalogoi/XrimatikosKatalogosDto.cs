/*
 * Full catalogue view built on XrimatikosKatalogosSimpleDto, holding identity, ProtisXrisis and
 * protocol fields, Triplotipo fields and the catalogue's entries. Every added value is nullable,
 * and Diegrameno alone starts with a value. The Eggrafes collection has no initializer, so it is
 * null unless whoever builds the DTO assigns it.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosDto : XrimatikosKatalogosSimpleDto
    {
        public long? Id { get; set; }

        /// <summary>
        /// Starts as false, not null, so a new or partially deserialized instance reports false
        /// when the value is never set.
        /// </summary>
        public bool? Diegrameno { get; set; } = false;

        /// <summary>
        /// ProigoumenisXrisisID is a long while ProtisXrisisID is an int, so values do not pass
        /// between them without conversion.
        /// </summary>
        public long? ProigoumenisXrisisID { get; set; }

        /// <summary>
        /// This ProtisXrisis group, together with ProtisBebaiosisGenLog and XrisiProtisBebaiosis,
        /// repeats under the same names in XrimatikosKatalogosEggrafhExtendedDto.
        /// </summary>
        public int? ProtisXrisisID { get; set; }

        public string ProtisXrisisKA { get; set; }

        public string ProtisXrisisPerigrafiKA { get; set; }

        public string ProtisXrisisArithmosTriplotipou { get; set; }

        public string ProtisBebaiosisGenLog { get; set; }

        public string XrisiProtisBebaiosis { get; set; }

        public DateTime? ProtisXrisisHmerominiaTriplotipou { get; set; }

        public string AnagnoristikoKatalogou { get; set; }

        public int? AAXrisis { get; set; }

        public DateTime? HmerominiaDiagrafis { get; set; }

        public DateTime? HmerominiaKataxorisis { get; set; }

        /// <summary>
        /// Εάν η εγγραφή αντιστοιχεί στον τρέχον ετήσιο υπολογισμό
        /// </summary>
        public bool? isTrexousasXrisis { get; set; }

        public bool? exeiEfarmogi { get; set; }

        /// <summary>
        /// Αν έχει πραγματοποιηθεί ενέργεια στα στοιχεία τουΤριπλοτύπου
        /// </summary>
        public bool? StoixeiaABebaiosisUpdated { get; set; }

        //Βεβαίωση
        ///<summary>
        ///Αυξοντας Αριθμός Πρωτοκόλλου    
        ///</summary>
        public int? AAProtokolou { get; set; }

        ///<summary>
        ///Ημερομηνία Πρωτοκόλλου    
        ///</summary>
        public DateTime? HmeromhniaProtokolou { get; set; }

        /// <summary>
        /// Αύξων αριθμός πρωτοκόλλου βεβαίωσης
        /// </summary>
        public int? AAProtokolouBebaiosis { get; set; }

        /// <summary>
        /// Ημερομηνία πρωτοκόλλου βεβαίωσης
        /// </summary>
        public DateTime? HmeromhniaProtokolouBebaiosis { get; set; }

        /// <summary>
        /// Unlike XrimatikosKatalogosEggrafhListDto, this class derives no computed flag from
        /// TriplotipoId having a value.
        /// </summary>
        public long? TriplotipoId { get; set; }

        public int? TriplotipoArithmos { get; set; }
        public string TriplotipoSeira { get; set; }
        public string Ekdotis { get; set; }
        public DateTime? TriplotipoHmerominia { get; set; }

        public string Ka { get; set; }
        public string KaPerigrafi { get; set; }

        //List
        public ICollection<XrimatikosKatalogosEggrafhDto> Eggrafes { get; set; }
    }
}
