/*
 * Optional filters for the Dosi info query. Only DosiIds has a default, an empty list, so ids can
 * be added to it straight away.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosDoseisInfoSearchParamsDto
    {
        public int? EtosID { get; set; }
        public DateTime? CurrDate { get; set; }
        public long? DosiId { get; set; }
        public IList<long> DosiIds { get; set; } = new List<long>();
        public bool? CalculateProsafxisi { get; set; }
        public long? OfeilethsID { get; set; }
    }
}
