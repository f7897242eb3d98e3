/*
 * Entity for a GenLog_Arthra header row. It holds a date, EtosID, AA, EidosID, KatastasiID and
 * text fields, plus its list of GenLog_ArthraEggrafes lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.GenikhLogistikh.Core.Models
{
    [Table("GenLog_Arthra")]
    public class GenLog_Arthra: IGenLogArthro
    {
        public GenLog_Arthra()
        {
        }
        
        /// <summary>
        /// Property Id maps to column ArthroID, the same column name that the line rows use for
        /// their foreign key.
        /// </summary>
        [Key]
        [Column("ArthroID")]
        public virtual int Id { get; set; }
        public virtual Boolean? Resolved { get; set; } 
        public virtual DateTime HmeromhniaArthrou { get; set; }
        /// <summary>
        /// Null when no ParastatikoID is linked. MazikiEnimerosiID below is optional in the same
        /// way.
        /// </summary>
        public virtual int? ParastatikoID { get; set; }
        public virtual string ParastatikoPerigrafi { get; set; } 
        public virtual string Aitiologia { get; set; } 
        public virtual int EtosID { get; set; }
        public virtual int AA { get; set; }
        public virtual int EidosID { get; set; }
        public virtual int KatastasiID { get; set; }
        public virtual string Sxolia { get; set; }
        public virtual int? MazikiEnimerosiID { get; set; }
        /// <summary>
        /// Holds the GenLog_ArthraEggrafes rows whose Arthro navigation points back here. It starts
        /// as an empty list.
        /// </summary>
        [InverseProperty("Arthro")]
        public virtual IList<GenLog_ArthraEggrafes> EggrafesArthrou { get; set; } = new List<GenLog_ArthraEggrafes>();
    }
}
