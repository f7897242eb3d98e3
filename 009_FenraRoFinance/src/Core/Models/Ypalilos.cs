/*
 * Maps an entity to table Ypaliloi with name fields, flags and optional links to Tmima and
 * Ypiresia through nullable foreign keys. Onomateponymo is computed in memory and is not stored.
 */
using FenraRo.Core.Domain;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace FenraRo.Finance.Core.Models
{
    [Table("Ypaliloi")]
    public class Ypalilos: IEntity, IEntity<int>
    {

        [Column("YpalilosID")]
        [Key]
        public int Id { get; set; }

        public string Onoma { get; set; }
        public string Epitheto { get; set; }
        public string StoixeiaEpikoinonias { get; set; }
        public Boolean? Anenergos { get; set; }

        [Column("isDiaxeiristisPagias")]
        public bool? IsDiaxeiristisPagias { get; set; }

        [Column("TmimaID")]
        public int? TmimaId { get; set; }

        /// <summary>
        /// ForeignKey ties this navigation to TmimaId, and because that key is int?, the relation
        /// is optional.
        /// </summary>
        [ForeignKey(nameof(TmimaId))]
        public Tmima Tmima { get; set; }

        [Column("YpiresiaID")]
        public int? YpiresiaId { get; set; }
        
        [ForeignKey(nameof(YpiresiaId))]
        public Ypiresia Ypiresia { get; set; }
        
        [NotMapped]
        public string Onomateponymo
        {
            get
            {
                // Null or whitespace parts are dropped before joining, so Onoma "A" with a null
                // Epitheto gives "A", both set give "A B", and both blank give an empty string.
                return string.Join(" ", new[] { Onoma, Epitheto }.Where(x => !string.IsNullOrWhiteSpace(x)));
            }
        }

        /// <summary>
        /// Returns true for every instance, whatever Id holds.
        /// </summary>
        public bool IsTransient()
        {
            return true;
        }
    }
}
