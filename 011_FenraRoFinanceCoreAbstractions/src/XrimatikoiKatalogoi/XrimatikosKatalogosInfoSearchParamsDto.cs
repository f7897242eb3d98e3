/*
 * Search criteria for XrimatikosKatalogos info; every member is nullable and starts null.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosInfoSearchParamsDto
    {
        public int? EtosId { get; set; }
        public long? Id { get; set; }
        public long? KaId { get; set; }
        /// <summary>
        /// Ids takes a list of keys, alongside the single Id; each TelosID list likewise takes
        /// several values.
        /// </summary>
        public IList<long>? Ids { get; set; }
        public string? TelosTag { get; set; }
        public IList<long>? TelosID1List { get; set; }
        public IList<long>? TelosID2List { get; set; }
        public IList<long>? TelosID3List { get; set; }
    }
}
