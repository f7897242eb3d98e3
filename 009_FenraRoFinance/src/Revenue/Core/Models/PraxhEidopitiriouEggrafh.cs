/*
 * Maps one row of the PraxeisEidopitiriouEggrafes table to an entity that belongs to a
 * PraxhEidopitiriou through PraxhId. Most columns are nullable, so a missing name, amount or
 * remittance text reads as null rather than as zero or empty. IsBebaiomeno is the only computed
 * member. It derives a yes/no answer from EidosXreosisID and HmBebaiosis without any database
 * access.
 */
using FenraRo.Finance.Core;
using FenraRo.Finance.Core.Models;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Revenue.Core.Models
{
    [Table("PraxeisEidopitiriouEggrafes")]
    public class PraxhEidopitiriouEggrafh
    {
        public int ID { get; set; }
        /// <summary>
        /// The property is spelled PraxhId but the column is PraxhID. The ForeignKey on
        /// PraxhEidopitiriou names this property, so renaming it means updating that attribute too.
        /// </summary>
        [Column("PraxhID")]
        public int PraxhId { get; set; }
        public long? EggrafiKatalogouID { get; set; }
        public short? AAEidopitiriou { get; set; }
        public int? AAEggrafis { get; set; }
        public int? AAKatalogou { get; set; }
        public int? AATrapezas { get; set; }
        public int? AAProtokolou { get; set; }
        public int? DiasDbtInitnFileId { get; set; }
        public int? SympsifismosApodeixhEggrafiID { get; set; }
        public int? DiasDbtInitnIncrement { get; set; }
        public string AABebaiosis { get; set; }
        public DateTime? HmBebaiosis { get; set; }
        public string PerigrafiOfeilis { get; set; }
        public long OfeilethsID { get; set; }
        public DateTime? HmerominiaLixis { get; set; }
        /// <summary>
        /// YpoloipoKatharo, Prosafksisi and Synolo are non-nullable, so a new instance starts each
        /// of them at 0 rather than null.
        /// </summary>
        public decimal YpoloipoKatharo { get; set; }
        public decimal Prosafksisi { get; set; }
        public decimal Synolo { get; set; }
        public string Eponymia { get; set; }
        public string Eponymo { get; set; }
        public string Onoma { get; set; }
        public string Patronymo { get; set; }
        public string DiasRemittanceInfo { get; set; }
        public DateTime? HmeromhniaProtokolou { get; set; }
        public string NbgRemittanceInfo { get; set; }
        public string EltaRemittanceInfo { get; set; }
        public short? EidosXreosisID { get; set; }
        public long? XreosiID { get; set; }
        public string ArithmosXreosis { get; set; }
        public long? SxetikiXreosiID { get; set; }
        public short? EidosSxetikisXreosis { get; set; }
        public decimal? Krathseis { get; set; }
        public decimal? Bebaiothen { get; set; }
        public decimal? Eisprakseis { get; set; }
        public decimal? Diagrafes { get; set; }
        [Column("isRounding")]
        public bool? IsRounding { get; set; }
        public string MandateCode { get; set; }
        public string DiasDbtInitnEndToEndId { get; set; }
        public string DiasDbtInitnFilename { get; set; }
        public decimal? DiasDbtInitnPoso { get; set; }
        public string KodikosYphresias { get; set; }
        public string CategoryCode { get; set; }
        public Guid? TempID { get; set; }
        public string Email { get; set; }
        public bool? EmailNotificationsEnabled { get; set; }
        public bool? IsMandateActive { get; set; }
        public long? TargetOfeilethsID { get; set; }
        public DateTime? HmerominiaEktypwsis { get; set; }
        public string PaidikoiEetaaFilename { get; set; }
        public string FinanceRemittanceInfo { get; set; }


        /// <summary>
        /// Ties the navigation to PraxhId, and because PraxhId is a non-nullable int every row has
        /// to point at a parent.
        /// </summary>
        [ForeignKey("PraxhId")]
        public PraxhEidopitiriou PraxhEidopitiriou { get; set; }

        /// <summary>
        /// A null EidosXreosisID gives false. Values 1 and 3 need HmBebaiosis to be set. Values 5,
        /// 7 and 8 give true whatever HmBebaiosis holds, and any other value gives false. For
        /// example, EidosXreosisID 3 with HmBebaiosis null yields false, while 7 with HmBebaiosis
        /// null yields true.
        /// </summary>
        public bool IsBebaiomeno
        {
            get
            {
                if (!this.EidosXreosisID.HasValue)
                    return false;

                switch (EidosXreosisID.Value)
                {
                    case 1:
                        return HmBebaiosis.HasValue;
                    case 3:
                        return HmBebaiosis.HasValue;
                    case 5:
                        return true;
                    case 7:
                    case 8:
                        return true;
                    default:
                        return false;
                }
            }
        }
    }
}
