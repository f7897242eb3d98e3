/*
 * Read model of one Dosi info row, returned inside XrimatikosKatalogosDoseisInfoResponse. Every
 * property is nullable, so a value left unset stays null instead of taking a zero or false
 * default. It shares the ID-style casing and the SynoloEisprakseon, SynoloDiagrafon,
 * YpolipoXreosis, PosoProsafksisis, HasDiakanonismo and KAID fields with
 * XrimatikosKatalogosEggrafhInfoDto.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosDoseisInfoDto
    {
        public long? ID { get; set; }

        public long? XrimatikosKatalogosEggrafiID { get; set; }

        public int? AAXrisis { get; set; }

        public long? OfiletisID { get; set; }

        public string Perigrafi { get; set; }

        public decimal? Poso { get; set; }

        public decimal? PosostoFPA { get; set; }

        public decimal? PosoFPA { get; set; }

        public decimal? SinolikoPoso { get; set; }

        public DateTime? HmerominiaLixis { get; set; }

        public bool? NaBebaiothei { get; set; }

        public string XrimatikosKatalogosEggrafiPerigrafi { get; set; }

        /// <summary>
        /// Holds the catalogue id alongside XrimatikosKatalogosEggrafiID, and
        /// XrimatikosKatalogosAAXrisis alongside AAXrisis, as separate values that nothing here
        /// links.
        /// </summary>
        public long? XrimatikosKatalogosID { get; set; }

        public long? TriplotipoID { get; set; }

        public int? XrimatikosKatalogosAAXrisis { get; set; }

        public long? KAID { get; set; }

        public int? EtosID { get; set; }

        public bool? HasDiakanonismo { get; set; }

        public decimal? SynoloEisprakseon { get; set; }

        public decimal? SynoloDiagrafon { get; set; }

        public decimal? YpolipoXreosis { get; set; }

        public decimal? PosoProsafksisis { get; set; }
    }
}
