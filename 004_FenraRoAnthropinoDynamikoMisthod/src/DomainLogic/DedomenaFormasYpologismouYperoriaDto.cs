/*
 * Holds the input for the Yperories form as a list of YpologismosYperoriasListDto rows. The base
 * class keeps KlimakioOromisthioYperoriasId and a minute count with hour and minute views. The
 * list type adds descriptive fields, the TyposYperorias, EidosYperorias ids and codes, and an
 * Oromisthio amount.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class DedomenaFormasYpologismouYperoriasDto : DedomenaEidikisFormasYpologismouDto
	{
		public DedomenaFormasYpologismouYperoriasDto()
		{
			EidikiFormaYpologismou = EidikiFormaYpologismou.Yperories;
		}
		public List<YpologismosYperoriasListDto> YpologismoiYperorias { get; set; }
	}

	public class YpologismosYperoriasBaseDto
	{
		public int KlimakioOromisthioYperoriasId { get; set; }

		public int LeptaYperorias { get; set; }
		/// <summary>
		/// Setting the hours keeps the current minute remainder. With 90 minutes, setting the hours
		/// to 2 gives 2*60 + 30 = 150. Setting the minutes to 45 then gives 2*60 + 45 = 165.
		/// </summary>
		public int OresYperoriasView { get => LeptaYperorias / 60; set => LeptaYperorias = (value * 60) + LeptaYperoriasView; }
		public int LeptaYperoriasView { get => LeptaYperorias % 60; set => LeptaYperorias = (OresYperoriasView * 60) + value; }
	}

	public class YpologismosYperoriasListDto : YpologismosYperoriasBaseDto
	{
		public int KlimakioId { get; set; }
		public string KlimakioPerigrafi { get; set; }
		public DateTime ImerominiaEnarksisKlimakiou { get; set; }

		public TyposYperorias TyposYperorias { get; set; }
		public string TyposYperoriasPerigrafi { get; set; }

		public int EidosYperoriasId { get; set; }
		public int EidosYperoriasKodikos { get; set; }
		public string EidosYperoriasPerigrafi { get; set; }

		public decimal Oromisthio { get; set; }
	}
}
