/*
 * Describes overtime kinds, each with a type, code, display code and description, plus a history
 * of dated periods. Each history row holds a start date and an optional end date, monthly and
 * yearly maximum hours, a MonoProsafxisi flag and a PosostoProsafxisis value.
 */
using System;
using System.Collections.Generic;

using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	[EntityType("YperoriaEidos")]
	public class YperoriaEidosDto : EntityDto<int>
	{
		public TyposYperorias TyposYperorias { get; set; }

		public string TyposYperoriasPerigrafi { get; set; }

		public int Kodikos { get; set; }

		public string KodikosEmfanisis { get; set; }

		public string Perigrafi { get; set; }

		public List<YperoriaEidosIstorikoDto> Istoriko { get; set; }
	}

	[EntityType("YperoriaEidosIstoriko")]
	public class YperoriaEidosIstorikoDto : EntityDto<int>
	{
		public int YperoriaEidosId { get; set; }

		public string EidosYperoriasPerigrafi { get; set; }

		public string TyposYperoriasPerigrafi { get; set; }

		public DateTime ImerominiaApo { get; set; }

		public DateTime? ImerominiaEos { get; set; }

		public int MegistosArithmosOronAnaMina { get; set; }

		public int MegistosArithmosOronAnaEtos { get; set; }

		public bool MonoProsafxisi { get; set; }

		/// <summary>
		/// Held as an int, so only whole-number percentages fit.
		/// </summary>
		public int PosostoProsafxisis { get; set; }
	}
}
