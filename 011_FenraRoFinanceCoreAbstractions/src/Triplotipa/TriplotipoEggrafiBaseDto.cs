/*
 * Line fields shared by the create and read DTOs: ids, the decimals Posotita, PosostoFpa and
 * SinolikoPoso, KaEsodonId, ProionId, MM, the MyData classification fields and three optional
 * TelosID links.
 */
namespace FenraRo.Finance.Core.Abstractions.Triplotipa
{
    using System;

    public class TriplotipoEggrafiBaseDto
    {
        public Int64 Id { get; set; }
        public Int64 TriplotipoID { get; set; }
        public Decimal Posotita { get; set; }
        public Decimal PosostoFpa { get; set; }
        public Decimal SinolikoPoso { get; set; }
        /// <summary>
        /// KaEsodonId is a non-nullable Int64, so a line without one carries 0.
        /// </summary>
        public Int64 KaEsodonId { get; set; }
        public string Perigrafi { get; set; }
        public int? ProionId { get; set; }
        public string MM { get; set; }
        public int? MyDataVatCategory { get; set; }
        public string MyDataVatExemptionCategory { get; set; }
        public string MyDataClassificationCategory { get; set; }
        public string MyDataClassificationType { get; set; }

		public Int64? TelosID1 { get; set; }
		public Int64? TelosID2 { get; set; }
		public Int64? TelosID3 { get; set; }
	}
}
