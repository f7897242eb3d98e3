/*
 * Flat transfer shape for one XEP record with no behaviour: every member is an auto-property,
 * grouped into issue and amount fields, Synalasomenos identity fields, Tmima and Ypiresia record
 * numbers, Kathimerinou numbering, Akyrosis fields and a block of Diavgeia fields.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Abstractions.XEP
{
    public class XepDto
	{
		/// <summary>
		/// Primary key in the database.
		/// </summary>
		public int XEPID { get; set; }
		/// <summary>
		/// Non-nullable, so it holds DateTime.MinValue when not set.
		/// </summary>
		public DateTime HmeromhniaEkdosis { get; set; }
		public decimal Poso { get; set; }
		public DateTime? HmeromhniaExoflisis { get; set; }
		public int? SynalasomenosId { get; set; }
		/// <summary>
		/// These Synalasomenos strings carry no nullable marker, unlike the later string? members,
		/// yet still hold null when unset.
		/// </summary>
		public string SynalasomenosOnoma { get; set; }
		public string SynalasomenosEponimo { get; set; }
		public string SynalasomenosEponymia { get; set; }
		public string SynalasomenosAfm { get; set; }
		public int? TmimaId { get; set; }
		public int? TmimaArithmosEggrafou { get; set; }
		public int? YpiresiaArithmosEggrafou { get; set; }
		public DateTime? HmeromhniaMetabolhs { get; set; }
		public int? ArithmosXep { get; set; }
		public string? AitiologiaDapanhs { get; set; }
		public int? KatastashID { get; set; }
		public int? TyposID { get; set; }
		public DateTime? HmeromhniaTameiou { get; set; }
		/// <summary>
		/// EtosId is a plain int, so a missing value reads as 0 rather than null.
		/// </summary>
		public int EtosId { get; set; }
		public int? ArithmosKathimerinou { get; set; }
		public int? SeiraId { get; set; }
		public DateTime? HmeromhniaKataxorisisKathimerinou { get; set; }
		public string? AitiologiaAkyrosis { get; set; }
		public DateTime? HmeromhniaApodosisPropliromis { get; set; }
		public DateTime? HmeromhniaAkyrosis { get; set; }
		public string? ArithmosApofasisAkyrosis { get; set; }
		public string? Ekxorisi { get; set; }
		public decimal? EkxorisiPoso { get; set; }
		public int? YpalilosID { get; set; }
		/// <summary>
		/// DiavgeiaID is an optional Guid, kept apart from the int DiavgeiaStatus, the text
		/// DiavgeiaADA and the other Diavgeia fields.
		/// </summary>
		public Guid? DiavgeiaID { get; set; }
		public int? DiavgeiaStatus { get; set; }
		public string? DiavgeiaADA { get; set; }
		public string? DiavgeiaStatusMsg { get; set; }
		public DateTime? DiavgeiaDate { get; set; }
		public int? DiavgeiaAAProtokollou { get; set; }
		public DateTime? DiavgeiaProtokolloDate { get; set; }
		public string? DiavgeiaVersion { get; set; }
		/// <summary>
		/// Nullable bool, so it has three states: true, false or unknown.
		/// </summary>
		public bool? DiavgeiaTestMode { get; set; }
	}
}
