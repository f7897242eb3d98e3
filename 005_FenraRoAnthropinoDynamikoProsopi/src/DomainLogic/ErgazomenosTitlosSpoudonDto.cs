using System;
using System.Collections.Generic;
using System.Text;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	/// <summary>
	/// Employee study title. Its three id links are nullable.
	/// </summary>
	[EntityType("ErgazomenosTitlosSpoudon")]
	public class ErgazomenosTitlosSpoudonBaseDto : EntityDto<int>, IDikaiologitiko
	{
		/// <summary>
		/// Εργαζόμενος
		/// </summary>
		public int ErgazomenosId { get; set; }

		/// <summary>
		/// Τίτλος Σπουδών
		/// </summary>
		public int? TitlosSpoudonId { get; set; }

		/// <summary>
		/// Είδος Τίτλου Σπουδών
		/// </summary>
		public int? EidosTitlouSpoudonId { get; set; }

		/// <summary>
		/// Εκπαιδευτικό Ίδρυμα
		/// </summary>
		public int? EkpaideftikoIdrymaId { get; set; }

		/// <summary>
		/// Συναφής
		/// </summary>
		public bool Synafia { get; set; }

		/// <summary>
		/// Βαθμός
		/// </summary>
		public decimal? Vathmos { get; set; }

		/// <summary>
		/// Σχόλια
		/// </summary>
		public string Scholia { get; set; }

		/// <summary>
		/// Ημερομηνία Απόκτησης
		/// </summary>
		public DateTime ImerominiaApoktisis { get; set; }

		/// <summary>
		/// Ημερομηνία Κατάθεσης
		/// </summary>
		public DateTime ImerominiaKatathesis { get; set; }

		/// <summary>
		/// Ημερομηνία Αναγνώρησης
		/// </summary>
		public DateTime? ImerominiaAnagnorisis { get; set; }

		/// <summary>
		/// Τίτλος Σπουδών
		/// </summary>
		public string TitlosSpoudon { get; set; }

		/// <summary>
		/// Ειδικός Τύπος τίτλου για Υπολογισμό
		/// </summary>
		public EidikosTyposTitlouGiaYpologismo EidikosTyposTitlouGiaYpologismo { get; set; }

		/// <summary>
		/// Είδος Τίτλου Σπουδών
		/// </summary>
		public string EidosTitlouSpoudon { get; set; }

		/// <summary>
		/// Μετράει στο Μισθολόγιο του 4354/2015
		/// </summary>
		public bool MetraeiStoMisthologioTou4354 { get; set; }

		/// <summary>
		/// Μετράει στο Βαθμολογικό - Μισθολόγιο του 4024/2011
		/// </summary>
		public bool MetraeiStoVathmologioMisthologioTou4024 { get; set; }

		/// <summary>
		/// Μετράει στο Βαθμολογικό - Μισθολόγιο του Π.Ν.Ε.
		/// </summary>
		public bool MetraeiStoVathmologioMisthologioTouPrinEniaiou { get; set; }

		/// <summary>
		/// Επίπεδο Σπουδών
		/// </summary>
		public EpipedoSpoudon? EpipedoSpoudon { get; set; }

		/// <summary>
		/// Εκπαιδευτικό Ίδρυμα
		/// </summary>
		public string EkpaideftikoIdryma { get; set; }

		/// <summary>
		/// Builds "Institution-Title(Level)". The institution part is left out when blank or
		/// whitespace, and the level when null. With nothing set the result is an empty string.
		/// </summary>
		public override string ToString()
		{
			var sb = new StringBuilder();
			if (!string.IsNullOrWhiteSpace(EkpaideftikoIdryma))
				sb.Append($"{EkpaideftikoIdryma}-");
			sb.Append($"{TitlosSpoudon}");
			if (EpipedoSpoudon.HasValue)
				sb.Append($"({EnumHelper.GetDescription(EpipedoSpoudon)})");
			return sb.ToString();
		}
	}

	/// <summary>
	/// Adds the choice lists for the edit form. It shares its entity type with the base class.
	/// </summary>
	[EntityType("ErgazomenosTitlosSpoudon")]
	public class ErgazomenosTitlosSpoudonDto : ErgazomenosTitlosSpoudonBaseDto
	{
		public List<TitlosSpoudonDto> AvailableTitloiSpoudon { get; set; }

		public List<EidosTitlouSpoudonDto> AvailableEidiTitlonSpoudon { get; set; }

		public List<EkpaideftikoIdrymaDto> AvailableEkpaideftikaIdrymata { get; set; }
	}
}
