/*
 * One criterion's points within an employee's scoring result, with the criterion's own fields
 * copied in for display.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	public class MoriodotisiErgazomenosKritirioDto : EntityDto<int>
	{
		/// <summary>
		/// Μόρια
		/// </summary>
		public decimal Moria { get; set; }

		/// <summary>
		/// Σχόλια
		/// </summary>
		public string Scholia { get; set; }

		#region Navigation properties

		public int MoriodotisiErgazomenosId { get; set; }

		public int MoriodotisiSistimaKritirioId { get; set; }

		public int? KritirioKodikosTaldevel { get; set; }

		public string KritirioPerigrafi { get; set; }

		public MoriodotisiSistimaKritirioOmada KritirioOmada { get; set; }

		/// <summary>
		/// Computed on every read from the enum's description, so it is never set and has no stored
		/// value; the same holds for KritirioTyposDescription.
		/// </summary>
		public string KritirioOmadaDescription => EnumHelper.GetDescription(KritirioOmada);

		public MoriodotisiSistimaKritirioTypos KritirioTypos { get; set; }

		public string KritirioTyposDescription => EnumHelper.GetDescription(KritirioTypos);

		public decimal KritirioMoriaMonadas { get; set; }

		/// <summary>
		/// Nullable, unlike the per-unit points, so a criterion can carry no ceiling value.
		/// </summary>
		public decimal? KritirioMegistoOrio { get; set; }

		#endregion Navigation properties
	}
}
