/*
 * Maps table ProionParastatikou, a line of a Parastatiko joined through ParastatikoId, with links
 * to Proion, KaDapanon, EadDetails and Tmima. It implements IPosaParastatikou and
 * IPosaParastatikouWithEktposi through explicit members that forward to its own properties. Code
 * written against those interfaces can therefore read and write the amounts, while the explicit
 * members, not being public properties, add no columns. The forwarders present the nullable
 * discount fields as plain decimals, reading null as 0.
 */
namespace FenraRo.Finance.Supplies.Core.Models.Parastatika
{
    

    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using FenraRo.Finance.Core.Abstractions.Parastatika;
    using FenraRo.Finance.Core.Models;
    using FenraRo.Finance.Proypologismos.Core.Models.Db;

    [Table("ProionParastatikou")]
    public class ProionParastatikou : IPosaParastatikou, IPosaParastatikouWithEktposi
    {
        [Column("ProionParastatikouID")]
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }

        public string MM { get; set; }

        public decimal Axia { get; set; }

        [Column("ProionID")]
        public Nullable<int> ProionId { get; set; }

        [Column("ParastatikoID")]
        public Nullable<int> ParastatikoId { get; set; }

        /// <summary>
        /// Posotita, Axia, KathariAxia, Fpa, AxiaFpa and SinolikiAxiaMeFpa are stored values.
        /// Nothing in this class computes one from another.
        /// </summary>
        public decimal Posotita { get; set; }

        public decimal AxiaProEkptosis { get; set; }

        public Nullable<decimal> EkptosiEpiToisEkato { get; set; }

        public Nullable<decimal> EkptosiPoso { get; set; }

        public decimal KathariAxia { get; set; }

        [Column("SinolikiAxiaMeFPA")]
        public decimal SinolikiAxiaMeFpa { get; set; }

        [Column("FPA")]
        public decimal Fpa { get; set; }

        public string Perigrafi { get; set; }

        [Column("AxiaFPA")]
        public decimal AxiaFpa { get; set; }

        public string Kodikos { get; set; }

        public decimal DiathesimoEntalthen { get; set; }

        /// <summary>
        /// KathgoriaForouId and XarakthrismosId have their columns renamed by attribute but have no
        /// navigation declared.
        /// </summary>
        [Column("KathgoriaForouID")]
        public Nullable<int> KathgoriaForouId { get; set; }

        [Column("XarakthrismosID")]
        public Nullable<int> XarakthrismosId { get; set; }

        public Nullable<int> ParaggeliaEggrafiID { get; set; }

        public Nullable<int> ParastatikoPropliromisID { get; set; }

        public Nullable<int> ProionParastatikoProigoumenouEtousID { get; set; }

        public Nullable<int> KatigoriaYpoxreoseonID { get; set; }


        /// <summary>
        /// The six Misth_ amounts are non-nullable decimals, so an unused amount reads and stores
        /// 0, not null.
        /// </summary>
        public decimal Misth_BASIC_SALARY { get; set; }

        public decimal Misth_XRONOEPIDOMA { get; set; }

        public decimal Misth_LOIPA_EPIDOMATA { get; set; }

        public decimal Misth_OVERTIME { get; set; }

        public decimal Misth_APOZHM_SYLLOG { get; set; }

        public decimal Misth_ERGOD_EISFORES { get; set; }

        public Nullable<decimal> FPABibliou { get; set; }

        /// <summary>
        /// This nullable long matches the long key of KrathshParastatikou, but nothing here
        /// declares it as a foreign key.
        /// </summary>
        public Nullable<long> AutoCreatedByKrathshParastatikouID { get; set; }

        [Column("TmimaID")]
        public Nullable<int> TmimaId { get; set; }

        public Nullable<int> TmimaArithmosEggrafou { get; set; }

        public Nullable<int> YpiresiaArithmosEggrafou { get; set; }

        public Nullable<int> AA { get; set; }

        public Nullable<int> ExEADApodesmefsisID { get; set; }

        public Nullable<long> ExGenLogID { get; set; }

        [Column("EadDetailId")]
        public Nullable<int> EadDetailId { get; set; }

        /// <summary>
        /// The property ExKaDapanonId maps column ExKAID and is a nullable long, unlike the int ids
        /// around it. The ForeignKey on KaDapanon names this property.
        /// </summary>
        [Column("ExKAID")]
        public Nullable<long> ExKaDapanonId { get; set; }

        /// <summary>
        /// Parastatiko.Eggrafes is the other side of this link, through InverseProperty.
        /// </summary>
        [ForeignKey("ParastatikoId")]
        public Parastatiko Parastatiko { get; set; }


        /// <summary>
        /// Proion, KaDapanon, EadDetails and Tmima are each optional, because their key properties
        /// are all nullable.
        /// </summary>
        [ForeignKey("ProionId")]
        public Proion Proion { get; set; }

        [ForeignKey("ExKaDapanonId")]
        public KaDapanon KaDapanon { get; set; }

        [ForeignKey("EadDetailId")]
        public EadDetails EadDetails { get; set; }

        [ForeignKey("TmimaId")]
        public Tmima Tmima { get; set; }

        /// <summary>
        /// The getter turns a null EkptosiEpiToisEkato into 0. The setter always stores a number,
        /// so writing 0 through the interface stores 0 rather than null.
        /// </summary>
        decimal IPosaParastatikouWithEktposi.EkptosiPososto { get => EkptosiEpiToisEkato.GetValueOrDefault(); set => EkptosiEpiToisEkato = value; }
        /// <summary>
        /// The interface needs a plain decimal, while the class property of the same name is
        /// nullable. The explicit member bridges the two types, and null reads as 0.
        /// </summary>
        decimal IPosaParastatikouWithEktposi.EkptosiPoso { get => EkptosiPoso.GetValueOrDefault(); set => EkptosiPoso = value; }
        /// <summary>
        /// Both sides are non-nullable, so the value passes through unchanged.
        /// </summary>
        decimal IPosaParastatikouWithEktposi.AxiaProEkptosis { get => AxiaProEkptosis; set => AxiaProEkptosis = value; }
        decimal IPosaParastatikou.Axia { get => Axia; set => Axia = value; }
        decimal IPosaParastatikou.Posotita { get => Posotita; set => Posotita = value; }
        decimal IPosaParastatikou.KathariAxia { get => KathariAxia; set => KathariAxia = value; }
        /// <summary>
        /// The interface names FPA, AxiaFPA and SinolikiAxiaMeFPA differ in casing from the
        /// properties Fpa, AxiaFpa and SinolikiAxiaMeFpa, so each one is forwarded explicitly.
        /// </summary>
        decimal IPosaParastatikou.FPA { get => Fpa; set => Fpa = value; }
        decimal IPosaParastatikou.AxiaFPA { get => AxiaFpa; set => AxiaFpa = value; }
        decimal IPosaParastatikou.SinolikiAxiaMeFPA { get => SinolikiAxiaMeFpa; set => SinolikiAxiaMeFpa = value; }
    }

    
}
