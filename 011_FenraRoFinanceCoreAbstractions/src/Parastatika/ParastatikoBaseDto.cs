/*
 * Base DTO for a document header implementing IDto: an EidosParastatikouId, optional lookup ids,
 * optional dates, Arithmos, Seira, texts and a list of ProionParastatikouDto lines that starts
 * empty.
 */
using FenraRo.Core.Models;
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Parastatika
{
	public class ParastatikoBaseDto : IDto
	{
		public int EidosParastatikouId { get; set; }
		public int? SkoposDiakinisisId { get; set; }
		public int? TroposApostolisId { get; set; }
		public int? TroposPliromisId { get; set; }
		public string ToposProorismouPerigrafi { get; set; }
		public string ToposFortosisPerigrafi { get; set; }
		public string Paratiriseis { get; set; }
		public int? SynalasomenosId { get; set; }
		public DateTime? HmerominiaKataxorisis { get; set; }
		public DateTime? HmerominiaParalavis { get; set; }
		public DateTime? HmerominiaApostolis { get; set; }
		/// <summary>
		/// Unlike the three nullable dates above, HmeromhniaEkdosis cannot be null and reads as
		/// DateTime.MinValue when never set.
		/// </summary>
		public DateTime HmeromhniaEkdosis { get; set; }
		public string Arithmos { get; set; }
		public string Seira { get; set; }

		public string Aitiologia { get; set; }
		public IList<ProionParastatikouDto> Eggrafes { get; set; } = new List<ProionParastatikouDto>();
	}
}
