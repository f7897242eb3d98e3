/*
 * Base header DTO implementing IDto, with series, texts, optional ids and Eggrafes, which starts
 * as an empty list of ProionMisthodotikisBaseDto. HmeromhniaEkdosis is a non-nullable DateTime, so
 * if it is never set it reads as DateTime.MinValue.
 */
using FenraRo.Core.Models;
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Parastatika
{
	public class MisthodotikiBaseDto : IDto
	{
		public string Seira { get; set; }
		public int? SynalasomenosId { get; set; }
		public DateTime HmeromhniaEkdosis { get; set; }
		public string Aitiologia { get; set; }
		public string Paratiriseis { get; set; }
		public int? TmimaId { get; set; }

		public IList<ProionMisthodotikisBaseDto> Eggrafes { get; set; } = new List<ProionMisthodotikisBaseDto>();
	}
}
