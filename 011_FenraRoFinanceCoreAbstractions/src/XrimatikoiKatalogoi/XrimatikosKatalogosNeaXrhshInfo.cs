/*
 * Pairs a long OldId with one XrimatikosKatalogosNeaXrhshInfoEntry.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
	public class XrimatikosKatalogosNeaXrhshInfo
	{
		public long OldId { get; set; }
		public XrimatikosKatalogosNeaXrhshInfoEntry Entry { get; set; }
	}
}
