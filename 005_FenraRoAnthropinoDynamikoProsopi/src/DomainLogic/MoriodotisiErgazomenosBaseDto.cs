/*
 * Holds one employee's result within one scoring run: its state, notes, errors, position kind, and
 * scores split by category with a total. The detail and list DTOs both derive from it, so a field
 * added here appears in both.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	[EntityType("MoriodotisiErgazomenos")]
	public class MoriodotisiErgazomenosBaseDto : EntityDto<int>, IMoriodotisiErgazomenos
	{
		/// <summary>
		/// Κατάσταση
		/// </summary>
		public KatastasiYpologismou Katastasi { get; set; }

		/// <summary>
		/// Σχόλια
		/// </summary>
		public string Scholia { get; set; }

		/// <summary>
		/// Σφάλματα
		/// </summary>
		public string Sfalmata { get; set; }

		/// <summary>
		/// Είδος Θέσης
		/// </summary>
		public MoriodotisiEidosThesis EidosThesis { get; set; }

		#region Vathmologies

		public decimal VathmologiaProsonton { get; set; }

		public decimal VathmologiaEmpeirias { get; set; }

		public decimal VathmologiaAxiologisis { get; set; }

		public decimal VathmologiaSinenteuxis { get; set; }

		public decimal VathmologiaAllon { get; set; }

		/// <summary>
		/// Stored as its own value; nothing in this type computes it from the five category scores
		/// above.
		/// </summary>
		public decimal SinolikiVathmologia { get; set; }

		#endregion Vathmologies

		#region Navigation properties

		/// <summary>
		/// Foreign keys to the employee and to the scoring run this result row belongs to.
		/// </summary>
		public int ErgazomenosId { get; set; }
		public int MoriodotisiId { get; set; }

		#endregion Navigation properties
	}
}
