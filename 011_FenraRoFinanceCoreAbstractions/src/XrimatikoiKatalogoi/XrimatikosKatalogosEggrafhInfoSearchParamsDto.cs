/*
 * Extends the entry filters with EtosID, CurrDate, CalculateProsafxisi, OfeiletesGuid and two
 * ...Apo/...Eos pairs. All of these are nullable, so an unset filter reads null.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosEggrafhInfoSearchParamsDto :
        XrimatikosKatalogosEggrafesSearchParamsDto
    {
        public int? EtosID { get; set; }
        public DateTime? CurrDate { get; set; }
        public bool? CalculateProsafxisi { get; set; }

        public DateTime? LastHmeromhniaApodeixhsApo { get; set; }
        public DateTime? LastHmeromhniaApodeixhsEos { get; set; }

        public decimal? YpolipoXreosisApo { get; set; }
        public decimal? YpolipoXreosisEos { get; set; }

        public Guid? OfeiletesGuid { get; set; }
    }
}
