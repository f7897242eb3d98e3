/*
 * Entity for a GenLog_KATable code row, arranged as a tree through PateraID. Parent is the row
 * that PateraID names, and Children lists the rows naming this one. Each row belongs to one EtosID
 * and may point to an ESA record by its string KodikosESA.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.GenikhLogistikh.Core.Models
{
    [Table("GenLog_KATable")]
    public class GenLog_KATable
    {
        public GenLog_KATable()
        {
        }

        /// <summary>
        /// The key is a long, so every GenLogId/GenLogID column that references it is long as well.
        /// </summary>
        [Key] [Column("ID")] public virtual long Id { get; set; }
        public virtual string KAGenLog { get; set; }
        public virtual string SinoptikiPerigrafi { get; set; }
        public virtual string AnalitikiPerigrafi { get; set; }
        public virtual int? KatastasiID { get; set; }
        public virtual short? Epipedo { get; set; }
        /// <summary>
        /// Null for a top row that has no parent.
        /// </summary>
        public virtual Int64? PateraID { get; set; }
        [ForeignKey("PateraID")] public virtual GenLog_KATable Parent { get; set; }

        [InverseProperty("Parent")]
        public virtual IList<GenLog_KATable> Children { get; set; } = new List<GenLog_KATable>();
        public virtual int EtosID { get; set; }
        public virtual short? TiposID { get; set; }
        public virtual int? AnalLogID { get; set; }
        public virtual decimal? ApografiEnarxisXreosi { get; set; }
        public virtual decimal? ApografiEnarxisPistosi { get; set; }
         
        public string KodikosESA { get; set; }

        [ForeignKey("KodikosESA")]
        public virtual ESA ESA { get; set; }
        public virtual string KodkosIsologismouMinDelt2 { get; set; }

        public virtual String KodikosMesoprothesmou { get; set; }

        /// <summary>
        /// Returns only the Id, so a row with Id 42 prints as "42".
        /// </summary>
        public override string ToString()
        {
            return Id.ToString();
        }

        public virtual bool? isPistotikos { get; set; }
    }
}
