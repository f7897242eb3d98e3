/*
 * Maps table KrathshParastatikou. Each row is one entry in the KrathseisParastatikou collection of
 * a Parastatiko. Its long primary key reads column KrathshParastatikouID. Three navigations join
 * it to other rows: Parastatiko through ParastatikoID, Krathsh through the non-nullable KrathshID,
 * and ProionParastatikou through ProionParastatikouApodosisId. Most other ids are plain nullable
 * numbers with no navigation declared here, so following them needs a separate query.
 */
namespace FenraRo.Finance.Supplies.Core.Models.Parastatika
{
    using FenraRo.Finance.Core.Models;
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("KrathshParastatikou")]
    public class KrathshParastatikou
    {
        /// <summary>
        /// The key is a long, and the fields that hold these keys elsewhere are also long:
        /// KrathshParastatikouProigoumenouEtousID here and AutoCreatedByKrathshParastatikouID on
        /// ProionParastatikou.
        /// </summary>
        [Column("KrathshParastatikouID")]
        [System.ComponentModel.DataAnnotations.Key]
        public long Id { get; set; }

        public Nullable<int> DiplotypoEforiasID { get; set; }

        public Nullable<int> ParastatikoID { get; set; }

        /// <summary>
        /// The percentage and the amount below are stored as separate nullable columns, and nothing
        /// in this class derives one from the other.
        /// </summary>
        [Column("PosostoKrathshsParastatikou")]
        public Nullable<decimal> PosostoKrathshsParastatikou { get; set; }

        [Column("PosoKrathshsParastatikou")]
        public Nullable<decimal> PosoKrathshsParastatikou { get; set; }

        public Nullable<int> XarakthrismosID { get; set; }

        /// <summary>
        /// KrathshID is non-nullable, so the Krathsh link is required. An unset value is sent as 0
        /// and would point the foreign key at key 0.
        /// </summary>
        [Column("KrathshID")]
        public int KrathshID { get; set; }

        public Nullable<int> EggrafiApodEsodonID { get; set; }

        public Nullable<decimal> PosoYpologismou { get; set; }

        public Nullable<long> KrathshParastatikouProigoumenouEtousID { get; set; }

        public Nullable<long> GramateioEispraxhsEggrafhID { get; set; }

        /// <summary>
        /// The property ends in Id, but the column keeps the ID spelling. The ForeignKey on
        /// ProionParastatikouApodosis names this property, not the column.
        /// </summary>
        [Column("ProionParastatikouApodosisID")]
        public Nullable<int> ProionParastatikouApodosisId { get; set; }

        public Nullable<int> XEPDYAKID { get; set; }

        [Column("TriplotipoEggrafesID")]
        public Nullable<long> TriplotipoEggrafesID { get; set; }

        /// <summary>
        /// NotMapped means this value lives only in memory. It is never read from or written to the
        /// table, so every freshly loaded row starts at false.
        /// </summary>
        [NotMapped]
        public bool Hidden { get; set; }

        public Nullable<bool> ProsApodosiApoTritous { get; set; }
        public string KalikratisID { get; set; }
        public string KalikratisSource { get; set; }
        public string KalikratisCompany { get; set; }
        public string KalikratisOrganismos { get; set; }

        public string ArithmosDiplotipouApodeiktikouExoflisis { get; set; }

        public Nullable<DateTime> HmerominiaDiplotipouApodeiktikouExoflisis { get; set; }

        public Nullable<bool> apoElefthEpaggelmata { get; set; }

        public Nullable<bool> apoEmporikesEpixeiriseis { get; set; }

        public Nullable<int> kodikosArxeiouBebaioseon { get; set; }


        public Nullable<decimal> ArxeioBebaioseon_PosoXartosimou { get; set; }

        public Nullable<decimal> ArxeioBebaioseon_PosoOGA { get; set; }

        public Nullable<bool> autoCreatedForArxeioBebaioseon { get; set; }

        public Nullable<int> kodikosArxeiouBebaioseonPOE { get; set; }

        public Nullable<bool> apoMisthotesYpiresies { get; set; }

        public Nullable<bool> IsMerisma { get; set; }

        public Nullable<bool> apoElefthEpaggelmataEmporikesEpixeiriseis { get; set; }

        public Nullable<bool> ForcedMoved { get; set; }
        public Nullable<int> MhnasArxeiouBebaioseon { get; set; }

        /// <summary>
        /// This link is optional because ProionParastatikouApodosisId is nullable.
        /// </summary>
        [ForeignKey("ProionParastatikouApodosisId")]
        public ProionParastatikou ProionParastatikouApodosis { get; set; }


        /// <summary>
        /// Parastatiko.KrathseisParastatikou is the inverse of this navigation, declared through
        /// InverseProperty("Parastatiko").
        /// </summary>
        [ForeignKey("ParastatikoID")]
        public Parastatiko Parastatiko { get; set; }


        /// <summary>
        /// Krathsh comes from FenraRo.Finance.Core.Models and is joined through the required
        /// KrathshID.
        /// </summary>
        [ForeignKey("KrathshID")]
        public Krathsh Krathsh { get; set; }
        
    }




}
