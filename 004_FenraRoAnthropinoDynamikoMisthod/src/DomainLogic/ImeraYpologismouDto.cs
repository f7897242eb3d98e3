/*
 * One weekday row with a decimal Imeromisthio and an integer ImeresGiaYpologismo. ImeraOnoma
 * creates a new el-GR CultureInfo on each read to return the Greek name of Imera.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class ImeraYpologismouDto
	{
		public DayOfWeek Imera { get; set; }
		public string ImeraOnoma => new System.Globalization.CultureInfo("el-GR").DateTimeFormat.GetDayName(Imera);
		public decimal Imeromisthio { get; set; }
		public int ImeresGiaYpologismo { get; set; }
	}
}
