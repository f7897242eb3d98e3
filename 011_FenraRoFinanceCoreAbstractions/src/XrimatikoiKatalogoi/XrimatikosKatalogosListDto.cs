/*
 * Row shape for a list of XrimatikosKatalogos, with year, identifiers, Triplotipo details,
 * protocol numbers, issuer, report fields and totals. IsBebaiomeno is the only computed member.
 */
using Newtonsoft.Json;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosListDto
	{
		/// <summary>
		/// Primary key in database
		/// </summary>
		public long Id { get; set; }


		public string Etos { get; set; }
		public int EtosId { get; set; }
		public int? AAXrisis { get; set; }
		public string AnagnoristikoKatalogou { get; set; }
		public Nullable<DateTime> HmerominiaKataxorisis { get; set; }

		/// <summary>
		/// A separate string from TriplotipoSeira and TriplotipoArithmos below; nothing here
		/// derives one from the others.
		/// </summary>
		public string TriplotipoSeiraAA { get; set; }
		public string KA { get; set; }
		public string PerigrafiKA { get; set; }
		public string PerigrafiKatalogou { get; set; }
		public string StoixeiaABebaiosis { get; set; }
		public bool DiathesimosGiaEispraxi { get; set; }
		public string TelosTag { get; set; }
		public int? AAProtokolou { get; set; }
		public Nullable<DateTime> HmeromhniaProtokolou { get; set; }
		public int? AAProtokolouBebaiosis { get; set; }
		public Nullable<DateTime> HmeromhniaProtokolouBebaiosis { get; set; }
		public long? TriplotipoId { get; set; }
		public Nullable<Int32> TriplotipoArithmos { get; set; }
		public string TriplotipoSeira { get; set; }
		public Nullable<DateTime> TriplotipoHmerominia { get; set; }
		public bool? isTrexousasXrisis { get; set; }
		public string Ekdotis { get; set; }
		/// <summary>
		/// For Reports
		/// </summary>
		public string Perioxi { get; set; }
		public string Diaxeirisi { get; set; }
		/// <summary>
		/// Count and totals are non-nullable, so they read 0 when unset.
		/// </summary>
		public int EggrafesCount { get; set; }
		public decimal SinolikoPoso { get; set; }
		public decimal SinolikoPosoProsBebaiosi { get; set; }
		public decimal Ypoloipo { get; set; }
		/// <summary>
		/// True exactly when TriplotipoId has a value, e.g. 42 gives true and null gives false; it
		/// ignores TriplotipoArithmos and the Bebaiosis protocol fields.
		/// </summary>
		public bool IsBebaiomeno => this.TriplotipoId.HasValue;
	}
}
