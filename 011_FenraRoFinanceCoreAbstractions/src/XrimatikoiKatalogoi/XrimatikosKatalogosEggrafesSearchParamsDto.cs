/*
 * Base filter set for entry searches, extended by XrimatikosKatalogosEggrafhInfoSearchParamsDto.
 * Each criterion is an optional single value, and the three TelosID values also come in list form.
 * The lists have no initializer and stay null when unset.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosEggrafesSearchParamsDto
    {
        public long? XkeId { get; set; }

        public IList<long> XkeIds { get; set; }

        public long? OfeilethsID { get; set; }

        public long? XrimatikosKatalogosID { get; set; }

        public string TelosTag { get; set; }

        public long? TelosID1 { get; set; }

        public long? TelosID2 { get; set; }

        public long? TelosID3 { get; set; }

        public IList<long> TelosID1List { get; set; }
        public IList<long> TelosID2List { get; set; }
        public IList<long> TelosID3List { get; set; }
    }
}
