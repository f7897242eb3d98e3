/*
 * Holds one SenarioDiefkolinsis row keyed by a Guid in column ID. No Table attribute is given, so
 * the table name follows the mapping conventions in use.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models
{
    public class SenarioDiefkolinsis
    {
        public SenarioDiefkolinsis()
        {
                 
        }
        [Key]
        [Column("ID")]

        public Guid Id { get; set; }
        public bool? IsEpitokioEmbeded { get; set; }

        public string Perigrafi { get; set; }
        public decimal? PosostoProstimouYperhmerias { get; set; }
        public decimal? MaxPosostoProstimouYperhmerias { get; set; }
        /// <summary>
        /// This is the only non-nullable number here, so it defaults to 0 rather than null.
        /// </summary>
        public decimal EpitokioEKT { get; set; }
        public string Nomologia { get; set; }

        public bool? ProposeHmeromhniaProtisDosis { get; set; }
        public bool? Energo { get; set; }
    }
}
