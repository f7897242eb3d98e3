/*
 * Read shape for summary information about one XrimatikosKatalogos, keyed by a long Id.
 */
using FenraRo.Core.Models.Http;
using Newtonsoft.Json;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosInfoDto
	{
		/// <summary>
		/// Primary key in database
		/// </summary>
		public long Id { get; set; }
		/// <summary>
		/// Nullable&lt;int&gt; and int? are the same type; the mixed spellings change nothing.
		/// </summary>
		public Nullable<int> AAXrisis { get; set; }
		public string PerigrafiKatalogou { get; set; }
		public Nullable<long> TriplotipoID { get; set; }
		public long? KAID { get; set; }
		public string StoixeiaTriplotipou { get; set; }
		public string TelosTag { get; set; }
		public Nullable<decimal> SynoloProsBebaiosi { get; set; }
		public Nullable<decimal> SinolikoPoso { get; set; }
		/// <summary>
		/// Diegrameno and isBebaiomenoPoe are plain bools, so they read false when not supplied.
		/// </summary>
		public bool Diegrameno { get; set; }
		public Nullable<DateTime> HmerominiaKataxorisis { get; set; }
		public bool isBebaiomenoPoe { get; set; }
		public string? KA { get; set; }
		public string? AnagnoristikoKatalogou { get; set; }
		public string? Ypalilos { get; set; }
		/// <summary>
		/// EtosId is a non-nullable int and reads 0 if unset.
		/// </summary>
		public int EtosId { get; set; }
	}
}
