/*
 * Describes one line of a Grammatio, tied back by GrammatioId. It carries KaId and KA, the decimal
 * amounts Poso, PosostoFPA, PosoFPA and SinolikoPoso, and optional links such as XreosiID and the
 * Ekxorisi fields.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Grammatia
{
    public class GrammatioEggrafiDto
    {
        public long Id { get; set; }
        public long GrammatioId { get; set; }
        public short? EidosXreosisID { get; set; }
        public long KaId { get; set; }
        public string KA { get; set; }
        public string Perigrafi { get; set; }
        public decimal Poso { get; set; }
        public decimal PosostoFPA { get; set; }
        public decimal PosoFPA { get; set; }
        /// <summary>
        /// The class computes nothing, so SinolikoPoso holds whatever value the producer assigned.
        /// </summary>
        public decimal SinolikoPoso { get; set; }
        public long? XreosiID { get; set; }
        public long? GenLogID { get; set; }
        public long? TriplotipoEggrafesID { get; set; }
        public long? EkxorisiOfeilethID { get; set; }
        public int? EkxorisiEggrafiID { get; set; }
        public short? EkxorisiEidosXreosisId { get; set; }
        public Guid? EkxorisiTransactionID { get; set; }
    }
}
