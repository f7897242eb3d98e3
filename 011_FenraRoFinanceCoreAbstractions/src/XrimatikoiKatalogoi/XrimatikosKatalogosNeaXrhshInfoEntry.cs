/*
 * Entry data for a XrimatikosKatalogos carried inside XrimatikosKatalogosNeaXrhshInfo, with
 * ProtisXrisis fields, owning ids and dates.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
	public class XrimatikosKatalogosNeaXrhshInfoEntry
	{
		/// <summary>
		/// Nullable yet initialised to false, so it reads false unless a caller or deserializer
		/// sets it, null included.
		/// </summary>
		public bool? Diegrameno { get; set; } = false;
		public long? Id { get; set; }
		public int? ProigoumenisXrisisID { get; set; }
		public int? ProtisXrisisId { get; set; }
		public string? ProtisXrisisKA { get; set; }
		public string? ProtisXrisisPerigrafiKA { get; set; }
		public string? ProtisXrisisArithmosTriplotipou { get; set; }
		public string? XrisiProtisBebaiosis { get; set; }
		public DateTime? ProtisXrisisHmerominiaTriplotipou { get; set; }
		/// <summary>
		/// KaEsodonId is the only non-nullable member, reading 0 when unset.
		/// </summary>
		public long KaEsodonId { get; set; }
		public int? YpalilosID { get; set; }
		public string? PerigrafiKatalogou { get; set; }
		public string? TelosTag { get; set; }
		public int? EfarmogiID { get; set; }
		/// <summary>
		/// PerioxhID is int? here but long? in XrimatikosKatalogosSimpleDto, so copying from there
		/// to here needs an explicit cast.
		/// </summary>
		public int? PerioxhID { get; set; }
		public int? EtosId { get; set; }
		public int? AAXrisis { get; set; }
		public DateTime? HmerominiaDiagrafis { get; set; }
		public DateTime? HmerominiaKataxorisis { get; set; }
		public bool? isTrexousasXrisis { get; set; }
		public bool? exeiEfarmogi { get; set; }
		public long? TriplotipoId { get; set; }
	}
}
