/*
 * A result row per ID for one XreosiID, with its EidosXreosisID, entry and KA identifiers, due
 * date and PosostoFPA. The amounts come in parallel sets: Current and Eispraksi versions of
 * KatharoPoso, Prosafksisi and Synolo, plus PrecalculatedProsafksisi, Bebaiothen, Eisprakseis and
 * Diagrafes. Nothing here is computed.
 */
namespace FenraRo.Finance.Revenue.Core.Models.Views
{
    public class XreoseisKatalogonForEispraxhSelectSp
    {
        public int ID { get; set; }
        public short EidosXreosisID { get; set; }
        public long XreosiID { get; set; }
        /// <summary>
        /// EggrafiKatalogouID and KAID are nullable longs, while AAEggrafis and KA are kept as
        /// separate strings.
        /// </summary>
        public long? EggrafiKatalogouID { get; set; }
        public string AAEggrafis { get; set; }
        public long? KAID { get; set; }
        public string KA { get; set; }
        public string Perigrafi { get; set; }
        public System.DateTime HmerominiaLixis { get; set; }

        public decimal PosostoFPA { get; set; }
        public decimal PrecalculatedProsafksisi { get; set; }
        public decimal CurrentProsafksisi { get; set; }

        public decimal CurrentKatharoPoso { get; set; }
        public decimal CurrentSynolo { get; set; }
        public decimal EispraksiKatharoPoso { get; set; }
        public decimal EispraksiProsafksisi { get; set; }
        public decimal EispraksiSynolo { get; set; }
        public decimal Bebaiothen { get; set; }
        public decimal Eisprakseis { get; set; }
        public decimal Diagrafes { get; set; }

        public long OfeilethsID { get; set; }
        public string Eponymia { get; set; }

        /// <summary>
        /// These flags are non-nullable bools, so each one is false on a new instance until it is
        /// set.
        /// </summary>
        public bool Selected { get; set; }
        public bool ProsafksisiAll { get; set; }
        public bool IsUserCalculated { get; set; }
        public bool IsBebaiomeno { get; set; }
        public bool EkptosiPreApplied { get; set; }
    }
}
