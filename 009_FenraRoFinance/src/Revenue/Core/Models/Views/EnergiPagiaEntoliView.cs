/*
 * Maps a view row whose ID column is both its identifier and the foreign key that loads the
 * matching AnathesiPagiasEntolis record through the navigation property.
 */
using FenraRo.Finance.Revenue.Core.Models.Dias;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models.Views
{
    public class EnergiPagiaEntoliView
    {

        [Column("ID")]
        public int AnathesiPagiasEntolisId { get; set; }
        public string MandateIdentification { get; set; }

        [ForeignKey(nameof(AnathesiPagiasEntolisId))]
        public AnathesiPagiasEntolis AnathesiPagiasEntolis { get; set; }
    }
}
