/*
 * Plain data holder linking an Id, an optional ProionParastatikouID and a decimal Entalthen to an
 * optional nested XepDto.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Abstractions.XEP
{
	public class MerosParastatikouDto
	{
		/* ============================================================ */
		/*  MerosParastatikou                                          */
		/* ============================================================ */
		public int Id { get; set; }
		public int? ProionParastatikouID { get; set; }
		public decimal Entalthen { get; set; }
		/// <summary>
		/// Null when no XepDto is attached, so readers must check it before use.
		/// </summary>
		public XepDto? Xep { get; set; }
	}
}
