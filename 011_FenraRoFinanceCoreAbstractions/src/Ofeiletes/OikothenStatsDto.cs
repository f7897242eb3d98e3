/*
 * Statistics rows. OikothenStatsDto groups by XrisiID, Etos and Katastasi and carries a count and
 * an amount. OikothenDetailStatsDto lists single items with their AA, Seira, Arithmos, issue date
 * and amount. EgkyraOikothenDetailStatsDto lists items without Katastasi fields but with optional
 * links to an Apodeixh, a Triplotipo and a Grammatio.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class OikothenStatsDto
    {
        /// <summary>
        /// Nullable here, so a summary group can have no Katastasi. The detail row's KatastasiID is
        /// a plain short.
        /// </summary>
        public short? KatastasiID { get; set; }

        public string KatastasiPerigrafi { get; set; }

        public int XrisiID { get; set; }

        /// <summary>
        /// The year is carried as text alongside the numeric XrisiID.
        /// </summary>
        public string Etos { get; set; }

        public int CountOikothen { get; set; }

        public decimal PosoOikothen { get; set; }
    }

    public class OikothenDetailStatsDto
    {
        public int AA { get; set; }

        public int XrisiID { get; set; }

        public string Etos { get; set; }

        public short KatastasiID { get; set; }

        public string KatastasiPerigrafi { get; set; }

        public int OikothenID { get; set; }

        public string Seira { get; set; }

        public int Arithmos { get; set; }

        public DateTime HmerominiaEkdosis { get; set; }

        public string Perigrafi { get; set; }

        public decimal PosoOikothen { get; set; }
    }

    public class EgkyraOikothenDetailStatsDto
    {
        public int AA { get; set; }

        public int XrisiID { get; set; }

        public string Etos { get; set; }
     
        public int OikothenID { get; set; }

        public string Seira { get; set; }

        public int Arithmos { get; set; }

        public DateTime HmerominiaEkdosis { get; set; }

        public string Perigrafi { get; set; }

        public decimal PosoOikothen { get; set; }

        /// <summary>
        /// Each linked document comes as an id, an AA and a date, all nullable. An item without
        /// that document leaves all three null. These AA values are strings, while the row's own AA
        /// is an int.
        /// </summary>
        public int? ApodeixhID { get; set; }

        public string ApodeixhAA { get; set; }

        public DateTime? ApodeixhHmEkdosis { get; set; }

        public int? TriplotipoID { get; set; }

        public string TriplotipoAA { get; set; }

        public DateTime? TriplotipoHmEkdosis { get; set; }

        public int? GrammatioID { get; set; }

        public string GrammatioAA { get; set; }

        public DateTime? GrammatioHmEkdosis { get; set; }
    }
}
