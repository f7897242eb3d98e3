/*
 * Full header DTO implementing IDto: a long Id, dates, a flat copy of the Ofeileths details as
 * strings, numbering and lookup ids, MyData fields and the entries. It holds both
 * EidosParastatikouId and a nested EidosParastatikou, and nothing here keeps the two in agreement.
 */
using FenraRo.Core.Models;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Triplotipa
{
	public class TriplotipoDto : IDto
	{
		public long Id { get; set; }
		public DateTime HmerominiaEkdosis { get; set; }
		public DateTime? HmApostolis { get; set; }
		public string Perigrafi { get; set; }

		/// <summary>
		/// The Ofeileths fields are copied strings that sit beside the nullable OfeilethsId;
		/// changing the id does not refresh them.
		/// </summary>
		public long? OfeilethsId { get; set; }
		public long? GrammatioId { get; set; }
		public string OfeilethsEponymia { get; set; }
		public string OfeilethsOnoma { get; set; }
		public string OfeilethsEponymo { get; set; }
		public string OfeilethsAFM { get; set; }
		public string OfeilethsXoraAfm { get; set; }
		/// <summary>
		/// ComputedAfm is separate from OfeilethsAFM and OfeilethsXoraAfm, and no code here derives
		/// it from them.
		/// </summary>
		public string ComputedAfm { get; set; }
		public string OfeilethsDOY { get; set; }
		public string OfeilethsEpaggelma { get; set; }
		public string OfeilethsTilefono { get; set; }
		public string OfeilethsFax { get; set; }
		public string OfeilethsKodikos { get; set; }
		public string OfeilethsOdos { get; set; }
		public string OfeilethsPoli { get; set; }
		public string OfeilethsTK { get; set; }
		public string OfeilethsArithmos { get; set; }

		public int? SeiraId { get; set; }
		public string Seira { get; set; }
		/// <summary>
		/// Akyrotiko and EinaiEgkyro are independent bools, so any of the four combinations can be
		/// set.
		/// </summary>
		public bool Akyrotiko { get; set; }
		public int ArithmosTriplotipou { get; set; }
		public int XrisiId { get; set; }
		public int EidosParastatikouId { get; set; }
		public int AforaId { get; set; }
		public int YpallilosId { get; set; }
		public int? AitiologiaId { get; set; }
		public int? KatigoriaOfeiletiId { get; set; }
		public bool EinaiEgkyro { get; set; }
		public DateTime? HmerominiaMetabolis { get; set; }
		public int? TroposPliromisID { get; set; }
		public string ToposFortosisPerigrafi { get; set; }
		public string ToposProorismouPerigrafi { get; set; }

		/// <summary>
		/// All MyData fields are nullable or strings, so they can be empty when no value was
		/// recorded.
		/// </summary>
		public long? MyDataInvoiceMark { get; set; }
		public string MyDataInvoiceUID { get; set; }
		public string MyDataQRCode { get; set; }
		public string MyDataInvoiceType { get; set; }
		public string TroposEispraxhs { get; set; }
		public string TelosTag { get; set; }
		public EidosParastatikouEsodonDto EidosParastatikou { get; set; }
		/// <summary>
		/// Eggrafes has no initializer and is null until set, unlike the list-initialized DTOs
		/// elsewhere.
		/// </summary>
		public IList<TriplotipoEggrafiDto> Eggrafes { get; set; }
	}
}
