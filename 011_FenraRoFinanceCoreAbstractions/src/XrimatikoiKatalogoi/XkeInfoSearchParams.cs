/*
 * Flat set of optional search filters that inherits from no other class. It carries every property
 * of XrimatikosKatalogosEggrafhInfoSearchParamsDto, including those it inherits, plus DosiId and
 * DosiIds. It also carries every property of XrimatikosKatalogosDoseisInfoSearchParamsDto. All
 * scalars are nullable and the lists have no initializer, so an unset filter reads as null.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XkeInfoSearchParams
    {
        public int? EtosID { get; set; }
        public DateTime? CurrDate { get; set; }
        public long? XkeId { get; set; }
        public IList<long> XkeIds { get; set; }
        public bool? CalculateProsafxisi { get; set; }
        public long? OfeilethsID { get; set; }
        public long? XrimatikosKatalogosID { get; set; }
        public string TelosTag { get; set; }

        public long? TelosID1 { get; set; }

        public long? TelosID2 { get; set; }

        public long? TelosID3 { get; set; }

        public long? DosiId { get; set; }

        public IList<long> DosiIds { get; set; }

        public Guid? OfeiletesGuid { get; set; }

        public DateTime? LastHmeromhniaApodeixhsApo { get; set; }
        public DateTime? LastHmeromhniaApodeixhsEos { get; set; }

        public decimal? YpolipoXreosisApo { get; set; }
        public decimal? YpolipoXreosisEos { get; set; }
        public IList<long> TelosID1List { get; set; }
        public IList<long> TelosID2List { get; set; }
        public IList<long> TelosID3List { get; set; }
    }
}
