/*
 * Maps a view row with a flag from column hasYpoloipo. Its ID column also serves as the foreign
 * key that loads the Diefkolinsi navigation.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models.Views
{
    public class HasDiefkolinsiYpoloipoView
    {
        [Column("ID")]
        public int DiefkolinsiId { get; set; }

        [Column("hasYpoloipo")]
        public bool HasYpoloipo { get; set; }


        [ForeignKey(nameof(DiefkolinsiId))]
        public Diefkolinsi Diefkolinsi { get; set; }
    }
}
