/*
 * One Dosi record with mostly non-nullable values, so unset numbers read 0 and an unset
 * HmerominiaLixis reads DateTime.MinValue. Only DoshProigoumenouEtousID and the two strings can be
 * null.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosDosiDto
    {
        public long Id { get; set; }
        public long XrimatikosKatalogosEggrafhId { get; set; }
        public int AA { get; set; }
        public long? DoshProigoumenouEtousID { get; set; }
        public decimal PosostoFPA { get; set; }
        public decimal Poso { get; set; }
        public decimal PosoFPA { get; set; }
        public decimal SinolikoPoso { get; set; }
        public DateTime HmerominiaLixis { get; set; }
        public string Perigrafi { get; set; }
        public string AnagnoristikoDosis { get; set; }
    }
}
