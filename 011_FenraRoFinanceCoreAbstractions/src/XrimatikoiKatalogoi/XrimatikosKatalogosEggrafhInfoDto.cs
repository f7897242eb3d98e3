/*
 * Read model of one entry info row and the element type of
 * XrimatikosKatalogosEggrafesInfoListResponse. Every property is nullable, so unset values read
 * null rather than 0 or false. TelosTag and TelosID1 to TelosID3 match filters of the same names
 * in XrimatikosKatalogosEggrafhInfoSearchParamsDto. YpolipoXreosis and LastHmeromhniaApodeixhs
 * have ...Apo and ...Eos counterparts there.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosEggrafhInfoDto
    {
        public long? ID { get; set; }

        public long? XrimatikosKatalogosID { get; set; }

        public int? AAXrisis { get; set; }

        public long? OfiletisID { get; set; }

        public string OfeilethsEponymia { get; set; }

        public string Perigrafi { get; set; }

        public decimal? Poso { get; set; }

        public decimal? PosostoFPA { get; set; }

        public decimal? PosoFPA { get; set; }

        public decimal? SinolikoPoso { get; set; }

        public decimal? SinolikoPosoProsBebaiosi { get; set; }

        public bool? HasDoseis { get; set; }

        public bool? HasDiakanonismo { get; set; }

        public long? KAID { get; set; }

        public decimal? SynoloEisprakseon { get; set; }

        public decimal? SynoloDiagrafon { get; set; }

        public decimal? YpolipoXreosis { get; set; }

        public decimal? PosoProsafksisis { get; set; }

        public bool? Diegrameno { get; set; }

        public int? AAKatalogou { get; set; }
        public DateTime? HmerominiaKataxorisisKatalogou { get; set; }

        public DateTime? HmerominiaLixis { get; set; }

        /// <summary>
        /// HasMetafora is only a flag; the Metafora details themselves are carried on
        /// XrimatikosKatalogosEggrafhDto.
        /// </summary>
        public bool? HasMetafora { get; set; }

        public int? EtosID { get; set; }
        public int? Etos { get; set; }

        /// <summary>
        /// TriplotipoID comes with StoixeiaTriplotipou and HmerominiaTriplotipou as flat fields
        /// rather than as a nested object.
        /// </summary>
        public long? TriplotipoID { get; set; }
        public string StoixeiaTriplotipou { get; set; }
        public DateTime? HmerominiaTriplotipou { get; set; }


        public string TelosTag { get; set; }
        public long? TelosID1 { get; set; }

        public long? TelosID2 { get; set; }

        public long? TelosID3 { get; set; }

        public DateTime? LastHmeromhniaApodeixhs { get; set; }

        public int? LastApodeixhId { get; set; }

        public int? LastTrapezaId { get; set; }
    }
}
