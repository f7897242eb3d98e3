/*
 * One row of a movement listing: Eidos, the linked record as a XreosPistos label with its id and
 * AA, descriptive texts, a date, and the nullable decimals PosoXreosis, PosoPistosis, Ypolipo and
 * Prosafksiseis.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class KinisiOfeilethDto
    {
        public int ID { get; set; }
        public short? Eidos { get; set; }
        public string XreosPistos { get; set; }
        /// <summary>
        /// Int64? is the same type as long?, so this id lines up with the long ids used elsewhere.
        /// </summary>
        public Int64? XreosPistosID { get; set; }
        public string AAXreosPistos { get; set; }
        public string Perigrafi { get; set; }
        public int? AAkatalogou { get; set; }
        public string StoixeiaProtisBebaiosis { get; set; }
        public DateTime? HmerominiaXreosisPistosis { get; set; }
        public decimal? PosoXreosis { get; set; }
        public decimal? PosoPistosis { get; set; }
        public decimal? Ypolipo { get; set; }
        public decimal? Prosafksiseis { get; set; }
        /// <summary>
        /// NotMapped tells Entity Framework not to bind IncrementId to any column, so any value it
        /// holds must be set in code.
        /// </summary>
        [NotMapped]
        public int? IncrementId { get; set; }
    }
}
