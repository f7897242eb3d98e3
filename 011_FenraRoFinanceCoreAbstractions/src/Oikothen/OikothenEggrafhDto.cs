/*
 * One line of an Oikothen document: the parent OikothenId, a KAID with its KA text, the decimal
 * amounts PosostoFPA, Poso, PosoFPA and SinolikoPoso, and optional links to other records.
 */
namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class OikothenEggrafhDto
    {
        public long Id { get; set; }
        public long OikothenId { get; set; }
        public long KAID { get; set; }
        public string KA { get; set; }
        public decimal PosostoFPA { get; set; }
        public decimal Poso { get; set; }
        public decimal PosoFPA { get; set; }
        /// <summary>
        /// SinolikoPoso is stored as given, and nothing here checks it against Poso plus PosoFPA.
        /// </summary>
        public decimal SinolikoPoso { get; set; }
        public string Perigrafi { get; set; }
        public string AAEggrafis { get; set; }
        public long? XrimatikosKatalogosEggrafhId { get; set; }
        public long? MiBebaiomeniEggrafiKatalogouID { get; set; }
        public long? ProsafksisiMiBebaiomenisEggrafiKatalogouID { get; set; }
        public int? KratiseisEsodonVSKATableID { get; set; }
        public long? SxetikiEggrafiId { get; set; }
        /// <summary>
        /// TelosId1 and TelosId2 are strings here, while OikothenEggrafiChangedPayload holds
        /// TelosID1 and TelosID2 as long?.
        /// </summary>
        public string TelosId1 { get; set; }
        public string TelosId2 { get; set; }
    }
}
