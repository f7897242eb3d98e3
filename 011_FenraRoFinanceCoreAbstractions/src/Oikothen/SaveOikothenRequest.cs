/*
 * Request body for saving an Oikothen document, built on EsodaBaseCreateRequest. It holds header
 * fields and an Eggrafes list of SaveOikothenRequestEntry lines. The constructor starts Eggrafes
 * as an empty list, so lines can be added right after construction.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class SaveOikothenRequest : EsodaBaseCreateRequest
    {
        public SaveOikothenRequest()
        {
            Eggrafes = new List<SaveOikothenRequestEntry>();
        }

        /// <summary>
        /// The setter is public, so the list can still be replaced, including with null, after
        /// construction.
        /// </summary>
        public IList<SaveOikothenRequestEntry> Eggrafes { get; set; }

        public long Id { get; set; }
        public int EtosId { get; set; }
        public long? AAOikothen { get; set; }
        public int? SeiraId { get; set; }
        public int? YpiresiaID { get; set; }
        public int? YpiresiaAA { get; set; }
        public int? TmimaID { get; set; }
        public int? TmimaAA { get; set; }
        /// <summary>
        /// YpalilosID is a plain int, so an unset value arrives as 0. The validator's null check
        /// applies only to the nullable YpalilosId on OikothenDto.
        /// </summary>
        public int YpalilosID { get; set; }
        public bool EinaiEgkyro { get; set; }
        public int? EfarmogiId { get; set; }
        public long? PerioxhId { get; set; }
    }

    /// <summary>
    /// One line to save. Id, KAID and the four decimal amounts default to 0 when not set, and
    /// SinolikoPoso is taken as given rather than computed here.
    /// </summary>
    public class SaveOikothenRequestEntry
    {
        public long Id { get; set; }
        public string Perigrafi { get; set; }
        public string AAEggrafis { get; set; }
        public long KAID { get; set; }
        public decimal Poso { get; set; }
        public decimal PosoFPA { get; set; }
        public decimal PosostoFPA { get; set; }
        public decimal SinolikoPoso { get; set; }
        public int? KratiseisEsodonVSKATableID { get; set; }
        public long? SxetikiEggrafiId { get; set; }
        public long? MiBebaiomeniEggrafiKatalogouID { get; set; }
    }
}
