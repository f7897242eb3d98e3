/*
 * Maps a view row per MetroEispraxhs, whose ID column is also the foreign key for that navigation.
 * Each row also holds an OfeilethsID, an ArsiID and two flags.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models.Views
{
    public class MetraEispraxhsDesmefsiHasArsi
    {
        [Column("ID")]
        public int MetroEispraxhsId { get; set; }

        [Column("OfeilethsID")]
        public long OfeilethsId { get; set; }
        
        [Column("ArsiID")]
        public int ArsiId { get; set; }

        /// <summary>
        /// Both flags are nullable, so null stays distinct from false.
        /// </summary>
        [Column("hasArsi")]
        public bool? HasArsi { get; set; }
        
        [Column("hasProsoriniArsi")]
        public bool? HasProsoriniArsi { get; set; }


        [ForeignKey(nameof(MetroEispraxhsId))]
        public MetroEispraxhs MetroEispraxhs { get; set; }
    }
}
