/*
 * Maps a view row with a flag from column hasYpoloipo. Its ID column also serves as the foreign
 * key that loads the Diakanonismos navigation.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models.Views
{
    public class HasDiakanonismosYpoloipoView
    {
        [Column("ID")]
        public int DiakanonismosId { get; set; }

        [Column("hasYpoloipo")]
        public bool HasYpoloipo { get; set; }


        [ForeignKey(nameof(DiakanonismosId))]
        public Diakanonismos Diakanonismos { get; set; }
    }
}
