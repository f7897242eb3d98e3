/*
 * Parameters for a PDF request: two id lists each passed as one string, boolean filters, decimal
 * lower bounds, a print date, and a lixis date range whose ends are nullable.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class AtomikiEidopoiisiPdfRequest
    {
        /// <summary>
        /// Each id list travels as a single string rather than a collection, so whoever reads it
        /// must split it.
        /// </summary>
        public string IDsOfeileton { get; set; }
        public string IDsEggrafon { get; set; }
        public bool Lixhprothesmes { get; set; }
        public bool MeProsafksisi { get; set; }
        public decimal SinolikoPosoApo { get; set; }
        public bool Bebaiomenes { get; set; }
        public bool MhBebaiomenes { get; set; }
        public DateTime HmEktyposis { get; set; }
        public DateTime? HmLixisApo { get; set; }
        public DateTime? HmLixisEos { get; set; }
        public decimal PosoOfeilisApo { get; set; }

    }
}
