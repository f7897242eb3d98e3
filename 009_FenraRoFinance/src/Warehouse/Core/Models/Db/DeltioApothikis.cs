/*
 * Maps two tables whose rows form a header and its lines: DeltioApothikis is a row of
 * DeltiaApostolis and DeltioApothikisEggrafi is a row of ProionDeltiouApostolis. Each line holds
 * its header's key in DeltioApothikisId. The header reaches its lines through Eggrafes, which
 * InverseProperty pairs with that link. The header also points at lookup rows, several Ypalilos
 * records and a KaDapanon, and keeps its own copies of Synalasomenos and Ofeileths details.
 * Property names often differ from their columns, so the Column strings, not the names, must match
 * the database.
 */
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Proypologismos.Core.Models.Db;
using FenraRo.Finance.Revenue.Core.Models;
using FenraRo.Finance.Supplies.Core.Models;
using FenraRo.Finance.Supplies.Core.Models.Parastatika;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Warehouse.Core.Models.Db
{
    /// <summary>
    /// The table name differs from the class name; the Table attribute is the only thing that ties
    /// them.
    /// </summary>
    [Table("DeltiaApostolis")]
    public class DeltioApothikis
    {
        [Key]
        [Column("DeltioApostolisID")]
        public int Id { get; set; }

        /// <summary>
        /// Non-nullable, so every header carries a type id, and an unset value goes out as 0 rather
        /// than null, unlike the optional int? links that follow.
        /// </summary>
        [Column("EidosDeltiouApostolisID")]
        public int EidosDeltiouApothikisId { get; set; }
        /// <summary>
        /// ForeignKey names the property that holds the id; if that string and the property name
        /// drift apart, the navigation is no longer bound to this column.
        /// </summary>
        [ForeignKey("EidosDeltiouApothikisId")]
        public EidosDeltiouApothikis EidosDeltiouApothikis { get; set; }

        [Column("SkoposDiakinisisID")]
        public int? SkoposDiakinisisId { get; set; }
        [ForeignKey("SkoposDiakinisisId")]
        public SkoposDiakinisis SkoposDiakinisis { get; set; }
        [Column("TroposApostolisID")]
        public int? TroposApostolisId { get; set; }
        [ForeignKey("TroposApostolisId")]
        public TroposApostolis TroposApostolis { get; set; }
        [Column("TroposPliromisID")]
        public int? TroposPliromisId { get; set; }
        [ForeignKey("TroposPliromisId")]
        public TroposPliromis TroposPliromis { get; set; }
        /// <summary>
        /// Both places are plain text columns, not links to other rows.
        /// </summary>
        [Column("ToposProorismouPerigrafi")]
        public string ToposProorismouPerigrafi { get; set; }
        [Column("ToposFortosisPerigrafi")]
        public string ToposFortosisPerigrafi { get; set; }

        [Column("HmerominiaKataxorisis")]
        public DateTime? HmerominiaKataxorisis { get; set; }


        [Column("HmerominiaParalavis")]
        public DateTime? HmerominiaParalavis { get; set; }

        [Column("HmerominiaApostolis")]
        public DateTime? HmerominiaApostolis { get; set; }

        /// <summary>
        /// A plain DateTime, unlike the other dates here, so an unset value is DateTime.MinValue
        /// rather than null. The column spelling differs from the property's.
        /// </summary>
        [Column("HmeromhniaEkdosis")]
        public DateTime HmerominiaEkdosis { get; set; }

        [Column("Arithmos")]
        public int? Arithmos { get; set; }

        [Column("Seira")]
        public string Seira { get; set; }

        [Column("KatholikosArithmos")]
        public int? KatholikosArithmos { get; set; }

        /// <summary>
        /// The header amounts are nullable and stored as written; nothing in this class derives one
        /// from another or from the lines.
        /// </summary>
        [Column("SinolikhAxia")]
        public decimal? SinolikiAxia { get; set; }

        [Column("EkptosiAxia")]
        public decimal? EkptosiAxia { get; set; }

        [Column("KathariAxia")]
        public decimal? KathariAxia { get; set; }

        [Column("FPAAxia")]
        public decimal? AxiaFpa { get; set; }

        /// <summary>
        /// Besides this link, the header keeps its own Synalasomenos columns below. They live in
        /// this table, so they can be read without loading the linked row, and they hold whatever
        /// was written here.
        /// </summary>
        [Column("SynalasomenosID")]
        public int? SynalasomenosId { get; set; }
        [ForeignKey("SynalasomenosId")]
        public Synalasomenos Synalasomenos { get; set; }

        [Column("SynalasomenosDOY")]
        public string SynalasomenosDoy { get; set; }

        [Column("SynalasomenosOnoma")]
        public string SynalasomenosOnoma { get; set; }

        [Column("SynalasomenosEponimo")]
        public string SynalasomenosEponimo { get; set; }

        [Column("SynalasomenosEponymia")]
        public string SynalasomenosEponymia { get; set; }

        [Column("SynalasomenosEpaggelma")]
        public string SynalasomenosEpaggelma { get; set; }

        [Column("SynalasomenosAFM")]
        public string SynalasomenosAfm { get; set; }

        [Column("SynalasomenosTelephone")]
        public string SynalasomenosTelephone { get; set; }

        [Column("SynalasomenosFAX")]
        public string SynalasomenosFax { get; set; }

        [Column("SynalasomenosKodikos")]
        public string SynalasomenosKodikos { get; set; }

        [Column("SynalasomenosOdos")]
        public string SynalasomenosOdos { get; set; }

        [Column("SynalasomenosPoli")]
        public string SynalasomenosPoli { get; set; }

        [Column("SynalasomenosTK")]
        public string SynalasomenosTK { get; set; }

        [Column("SynalasomenosYpoloipo")]
        public decimal? SynalasomenosYpoloipo { get; set; }

        [Column("SynalasomenosNumero")]
        public string SynalasomenosNumero { get; set; }


        /// <summary>
        /// A nullable long, so a header may have no KaDapanon link; the property name differs from
        /// the KAID column.
        /// </summary>
        [Column("KAID")]
        public long? KaExodonId { get; set; }
        [ForeignKey("KaExodonId")]
        public KaDapanon KaDapanon { get; set; }

        [Column("HmerominiaMetabolhs")]
        public DateTime? HmerominiaMetavolis { get; set; }

        [Column("DiathesimoEntalthen")]
        public decimal? DiathesimoEntalthen { get; set; }

        /// <summary>
        /// TmimaId, TmimaAA and YpiresiaAA are plain values with no navigation properties.
        /// </summary>
        [Column("TmimaID")]
        public int? TmimaId { get; set; }

        [Column("TmimaAA")]
        public int? TmimaAA { get; set; }

        [Column("YpiresiaAA")]
        public int? YpiresiaAA { get; set; }

        [Column("Krathseis")]
        public decimal? Kratiseis { get; set; }

        /// <summary>
        /// The EtosXrisis column feeds EtosXrisisId, which in turn binds the EtosSynergasia
        /// navigation.
        /// </summary>
        [Column("EtosXrisis")]
        public int? EtosXrisisId { get; set; }
        [ForeignKey("EtosXrisisId")]
        public EtosSynergasia EtosSynergasia { get; set; }

        /// <summary>
        /// This and three more navigations below point at Ypalilos. Each ForeignKey attribute names
        /// a distinct id property, and that is what tells the mapper which column belongs to which
        /// navigation; without them the four links to one type could not be told apart.
        /// </summary>
        [Column("KataxoritisID")]
        public int? KataxoritisId { get; set; }
        [ForeignKey("KataxoritisId")]
        public Ypalilos Kataxoritis { get; set; }

        [Column("YpefthinosParalabisID")]
        public int? YpefthinosParalavisId { get; set; }
        [ForeignKey("YpefthinosParalavisId")]
        public Ypalilos YpefthinosParalavis { get; set; }

        [Column("IsOraEkdosisKenh")]
        public bool? IsOraEkdosisKeni { get; set; }

        /// <summary>
        /// A plain id with no navigation; the Parastatiko text and date columns further down are
        /// stored alongside it as their own values.
        /// </summary>
        [Column("ParastatikoID")]
        public int? ParastatikoId { get; set; }

        /// <summary>
        /// A free-text name column separate from the YpefthinosParalavisId link above, so the two
        /// can be filled independently of each other.
        /// </summary>
        [Column("YpefthinosParalabis")]
        public string YpefthinosParalavisOnoma { get; set; }

        /// <summary>
        /// The lower-case ypalilosID column feeds ArmodiosYpalilosId; the property and column names
        /// differ.
        /// </summary>
        [Column("ypalilosID")]
        public int? ArmodiosYpalilosId { get; set; }
        [ForeignKey("ArmodiosYpalilosId")]
        public Ypalilos ArmodiosYpalilos { get; set; }

        [Column("Paratiriseis")]
        public string Paratiriseis { get; set; }

        [Column("ekdotisID")]
        public int? EkdotisId { get; set; }
        [ForeignKey("EkdotisId")]
        public Ypalilos Ekdotis { get; set; }

        [Column("ParastatikoSeira")]
        public string ParastatikoSeira { get; set; }

        [Column("ParastatikoArithmos")]
        public string ParastatikoArithmos { get; set; }

        [Column("ParastatikoHmeromhniaEkdosis")]
        public DateTime? ParastatikoHmerominiaEkdosis { get; set; }

        /// <summary>
        /// A plain nullable id with no navigation property bound to it.
        /// </summary>
        [Column("AutoCreatedByDeltioApostolisID")]
        public int? AutoCreatedByDeltioApostolisId { get; set; }

        /// <summary>
        /// Optional link to SimeioAnalosis, whose rows can themselves point to a parent row.
        /// </summary>
        [Column("SimeioAnalosisID")]
        public int? SimeioAnalosisId { get; set; }
        [ForeignKey("SimeioAnalosisId")]
        public SimeioAnalosis SimeioAnalosis { get; set; }

        #region map column
        /// <summary>
        /// A text column with no link of its own; it is stored and read as written.
        /// </summary>
        [Column("TimologioInfoOriginal")]
        public string TimologioInfoOriginal { get; set; }
        #endregion

        /// <summary>
        /// A nullable id with no navigation property.
        /// </summary>
        [Column("SimvasiID")]
        public int? SimvasiId { get; set; }

        /// <summary>
        /// OfiletisID is a nullable long. As with the Synalasomenos block, the header keeps its own
        /// copies of Ofeileths details in the columns below.
        /// </summary>
        [Column("OfiletisID")]
        public long? OfeilethsId { get; set; }
        [ForeignKey("OfeilethsId")]
        public Ofeileths Ofeileths { get; set; }

        [Column("OfeilethsEponymia")]
        public string OfeilethsEponymia { get; set; }

        [Column("OfeilethsEponymo")]
        public string OfeilethsEponymo { get; set; }

        [Column("OfeilethsOnoma")]
        public string OfeilethsOnoma { get; set; }

        [Column("OfeilethsKodikos")]
        public string OfeilethsKodikos { get; set; }

        [Column("OfeilethsAFM")]
        public string OfeilethsAfm { get; set; }

        [Column("OfeilethsDOY")]
        public string OfeilethsDoy { get; set; }

        [Column("OfeilethsEpaggelma")]
        public string OfeilethsEpaggelma { get; set; }

        [Column("OfeilethsOdos")]
        public string OfeilethsOdos { get; set; }

        [Column("OfeilethsArithmos")]
        public string OfeilethsArithmos { get; set; }

        [Column("OfeilethsTK")]
        public string OfeilethsTK { get; set; }

        [Column("OfeilethsPoli")]
        public string OfeilethsPoli { get; set; }

        [Column("OfeilethsTilefono")]
        public string OfeilethsTilefono { get; set; }

        [Column("OfeilethsPatronymo")]
        public string OfeilethsPatronymo { get; set; }

        /// <summary>
        /// Starts as an empty list, so lines can be added to a new header at once; InverseProperty
        /// pairs it with DeltioApothikisEggrafi.DeltioApothikis.
        /// </summary>
        [InverseProperty("DeltioApothikis")]
        public IList<DeltioApothikisEggrafi> Eggrafes { get; set; } = new List<DeltioApothikisEggrafi>();
    }
    /// <summary>
    /// One line of a header; the Table attribute ties it to ProionDeltiouApostolis, whose name
    /// differs from the class name.
    /// </summary>
    [Table("ProionDeltiouApostolis")]
    public class DeltioApothikisEggrafi
    {
        [Key]
        [Column("ProionDeltiouApostolisID")]
        public int Id { get; set; }

        /// <summary>
        /// Nullable, so a line can exist without a Proion link; Perigrafi and Kodikos further down
        /// are the line's own columns.
        /// </summary>
        [Column("ProionID")]
        public int? ProionId { get; set; }
        [ForeignKey("ProionId")]
        public Proion Proion { get; set; }

        /// <summary>
        /// Non-nullable, so every line carries a header id, and an unset value goes out as 0 rather
        /// than null.
        /// </summary>
        [Column("DeltioApostolisID")]
        public int DeltioApothikisId { get; set; }
        [ForeignKey("DeltioApothikisId")]
        public DeltioApothikis DeltioApothikis { get; set; }

        /// <summary>
        /// Two navigations on a line target XorosApothikefsis. Their ForeignKey attributes bind
        /// XorosApothikefsis to XorosApothikefsisId and XorosApodesmefsis to XorosApodesmefsisId.
        /// </summary>
        [Column("XorosApothikefsisID")]
        public int? XorosApothikefsisId { get; set; }
        [ForeignKey("XorosApothikefsisId")]
        public XorosApothikefsis XorosApothikefsis { get; set; }

        [Column("EidosXorouApothikefsisID")]
        public int? EidosXorouApothikefsisId { get; set; }
        [ForeignKey("EidosXorouApothikefsisId")]
        public EidosXorouApothikefsis EidosXorouApothikefsis { get; set; }

        /// <summary>
        /// This link is not the inverse of Apothiki.XoroiApothikefsis, which pairs with
        /// XorosApothikefsis.Apothiki instead.
        /// </summary>
        [Column("ApothikiID")]
        public int? ApothikiId { get; set; }
        [ForeignKey("ApothikiId")]
        public Apothiki Apothiki { get; set; }

        [Column("XorosApodesmefsisID")]
        public int? XorosApodesmefsisId { get; set; }
        [ForeignKey("XorosApodesmefsisId")]
        public XorosApothikefsis XorosApodesmefsis { get; set; }

        [Column("MM")]
        public string MonadaMetrisis { get; set; }

        /// <summary>
        /// Axia and Posotita are non-nullable while AxiaProEkptosis is nullable, so every line
        /// carries a value and a quantity, even if they are 0.
        /// </summary>
        [Column("Axia")]
        public decimal Axia { get; set; }

        [Column("Posotita")]
        public decimal Posotita { get; set; }

        [Column("AxiaProEkptosis")]
        public decimal? AxiaProEkptosis { get; set; }

        /// <summary>
        /// The property spelling differs from the EkptosiEpiToisEkato column, which the Column
        /// string must keep. None of the line amounts is computed here; each is stored as written,
        /// so keeping them consistent falls to the code that fills them.
        /// </summary>
        [Column("EkptosiEpiToisEkato")]
        public decimal EkptosiEpiTisEkato { get; set; }

        [Column("EkptosiPoso")]
        public decimal EkptosiPoso { get; set; }

        [Column("KathariAxia")]
        public decimal KathariAxia { get; set; }

        [Column("SinolikiAxiaMeFPA")]
        public decimal SinolikiAxiaMeFpa { get; set; }

        [Column("FPA")]
        public decimal Fpa { get; set; }

        [Column("Perigrafi")]
        public string Perigrafi { get; set; }

        [Column("AxiaFPA")]
        public decimal AxiaFpa { get; set; }

        [Column("Kodikos")]
        public string Kodikos { get; set; }

        /// <summary>
        /// Xristis and Katastasi are free text rather than links to other rows.
        /// </summary>
        [Column("Xristis")]
        public string Xristis { get; set; }

        [Column("Katastasi")]
        public string Katastasi { get; set; }

        [Column("HmerominiaKatagrafis")]
        public DateTime? HmerominiaKatagrafis { get; set; }

        /// <summary>
        /// A nullable bool, so a line can leave this unset as well as set it to true or false.
        /// </summary>
        [Column("isAnalosimo")]
        public bool? IsAnalosimo { get; set; }

        /// <summary>
        /// A nullable int kept next to a free-text Barcode column; this class checks neither value.
        /// </summary>
        [Column("SerialNumberStart")]
        public int? SerialNumberStart { get; set; }

        [Column("Barcode")]
        public string Barcode { get; set; }
    }
}
