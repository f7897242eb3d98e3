/*
 * Transfer shape for a study title with its kind, optional institution and special calculation
 * type, plus display text for the kind, level and institution.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	[EntityType("TitlosSpoudon")]
	public class TitlosSpoudonDto : EntityDto<int>
	{
		/// <summary>
		/// Περιγραφή
		/// </summary>
		public string Perigrafi { get; set; }

		public string PerigrafiMeEidos { get; set; }

		/// <summary>
		/// Είδος Τίτλου Σπουδών
		/// </summary>
		public int EidosTitlouSpoudonId { get; set; }

		/// <summary>
		/// Εκπαιδευτικό Ίδρυμα
		/// </summary>
		public int? EkpaideftikoIdrymaId { get; set; }

		/// <summary>
		/// Ειδικός Τύπος τίτλου για Υπολογισμό
		/// </summary>
		public EidikosTyposTitlouGiaYpologismo EidikosTyposTitlouGiaYpologismo { get; set; }

		/// <summary>
		/// Nullable int view of the enum. Reading casts the enum to int, so it never returns null.
		/// Writing null resets the enum to Choris. Any other number is cast as is, so 99 would be
		/// stored even if no enum member has that value.
		/// </summary>
		public int? EidikosTyposTitlouGiaYpologismoInt
		{
			get => (int)EidikosTyposTitlouGiaYpologismo;
			set
			{
				if (value != null)
					EidikosTyposTitlouGiaYpologismo = (EidikosTyposTitlouGiaYpologismo) value.Value;
				else
					EidikosTyposTitlouGiaYpologismo = EidikosTyposTitlouGiaYpologismo.Choris;
			}
		}

		public string EidosTitlouSpoudon { get; set; }

		public EpipedoSpoudon? EpipedoSpoudon { get; set; }

		public string EkpaideftikoIdryma { get; set; }
	}
}
