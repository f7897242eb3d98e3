/*
 * A result row keyed by OikothenID. It combines AAOikothen, Seira, Perigrafi, HmerominiaEkdosis,
 * the Ypalilos, and the Ofeileths code, AFM and name with PosoOikothen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models.Views
{
    public class OikothenForApodeiksiSearchSp
    {
        [Key]
        public long OikothenID { get; set; }
        public long AAOikothen { get; set; }
        public int SeiraID { get; set; }
        public string Seira { get; set; }
        public string Perigrafi { get; set; }

        public DateTime HmerominiaEkdosis { get; set; }

        public int YpalilosID { get; set; }
        public string Ypalilos { get; set; }

        public long OfeilethsID { get; set; }
        public string Kodikos { get; set; }
        public string AFM { get; set; }
        public string Eponymia { get; set; }
        public decimal PosoOikothen { get; set; }

        /// <summary>
        /// NotMapped, so Eggrafes is not filled from the result set. With no initialiser, it stays
        /// null until code assigns a list.
        /// </summary>
        [NotMapped]
        public IList<OikothenEggrafh> Eggrafes { get; set; }
    }
}
