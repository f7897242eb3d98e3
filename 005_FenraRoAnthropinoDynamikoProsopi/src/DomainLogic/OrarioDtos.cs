/*
 * Shapes work schedules and shifts for transfer: an employee's schedule assignment with its date
 * range, ad hoc employee shifts, schedules in list and detail form, each schedule's shift
 * template, and a shift-grid cell with its employees. The detail form derives weekly hours, a text
 * breakdown and a shift dictionary through extension methods called on itself.
 */
using System;
using System.Collections.Generic;

using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	[EntityType("ErgazomenosOrario")]
	public class ErgazomenosOrarioDto : EntityDto<int>
	{
		public int OrarioId { get; set; }

		public int ErgazomenosId { get; set; }

		/// <summary>
		/// Defaults to the current local time when constructed, so a new assignment starts now
		/// unless Apo is set; Eos stays null when unset.
		/// </summary>
		public DateTime Apo { get; set; } = DateTime.Now;

		public DateTime? Eos { get; set; }

		public string OrarioPerigrafi { get; set; }
		public string Ergazomenos { get; set; }
	}

	[EntityType("ErgazomenosVardia")]
	public class ErgazomenosVardiaDto : EntityDto<int>
	{
		/// <summary>
		/// Περιγραφή
		/// </summary>
		public string Perigrafi { get; set; }

		public int ErgazomenosId { get; set; }

		public DateTime Apo { get; set; }

		public DateTime Eos { get; set; }

		public bool SynoloChronou { get; set; }
	}

	[EntityType("Orario")]
	public class OrarioListDto : EntityDto<int>
	{
		/// <summary>
		/// Περιγραφή
		/// </summary>
		public string Perigrafi { get; set; }

		/// <summary>
		/// Είδος Ωραρίου
		/// </summary>
		public EidosOrariou EidosOrariou { get; set; } = EidosOrariou.Stathero;

		/// <summary>
		/// Πλήθος Βαρδιών
		/// </summary>
		public int SynoloVardion { get; set; }

		/// <summary>
		/// Λεπτά Εβδομάδας
		/// </summary>
		public int LeptaEvdomadiaios { get; set; }

		/// <summary>
		/// Ημέρες Απασχόλησης
		/// </summary>
		public ImeresApasxolisisOrariou ImeresApasxolisisOrariou { get; set; } = ImeresApasxolisisOrariou.PentaImeri;

		/// <summary>
		/// Τρόπος Μετατροπής Ωραρίου για Άδειες
		/// </summary>
		public TroposLeitourgiasMetavallomenouOrariouGiaAdeies? TroposLeitourgiasMetavallomenouGiaAdeies { get; set; }

		/// <summary>
		/// Επιτρέπεται Παραπανώ από μία Ανάθεση Βάρδιας την Ημέρα
		/// </summary>
		public bool EpitrepetaiParapanwApoMiaAnathesiVardiasImerisios { get; set; }

		/// <summary>
		/// Μέγιστές Ώρες Εργασίας την Ημέρα
		/// </summary>
		public decimal? MaxOresErgasiasImerisios { get; set; }
	}

	public class OrarioDetailDto : OrarioListDto
	{
		private int _leptaPlirousOrariouEvdomadasMisthodosias;
		public IList<OrarioVardiaDto> Vardies { get; set; }

		/// <summary>
		/// Both are recomputed on every read by extension methods; nothing is cached.
		/// </summary>
		public string AnalysiOrariou => this.GetAnalitikiPerigrafiOrariou();
		public Dictionary<string, string> VardiesDictionary => this.GetVardiesOrariouDictionary();

		/// <summary>
		/// For a fixed schedule, weekly minutes are computed from the shifts and rounded to two
		/// decimals; otherwise the stored LeptaEvdomadiaios is divided by 60 without rounding.
		/// Example: 2000 minutes gives 33.33 for a fixed schedule but 33.333… otherwise, while 2250
		/// gives 37.5 either way.
		/// </summary>
		public decimal? OresEvdomadiaios => EidosOrariou == EidosOrariou.Stathero ? Math.Round((decimal) this.CalculateLeptaEvdomadiaiosFromVardia() / 60, 2) : LeptaEvdomadiaios / 60m;

		/// <summary>
		/// Πλήρες Ωράριο
		/// </summary>
		public bool PliresOrario { get; set; }


		/// <summary>
		/// Mirrors PliresOrario: a full schedule locks the custom minute fields for editing.
		/// </summary>
		public bool IsCustomLeptaFieldsDisabledForEdit => PliresOrario;

		public int LeptaPlirousOrariouEvdomadasMisthodosias {
			get => _leptaPlirousOrariouEvdomadasMisthodosias;
			set => _leptaPlirousOrariouEvdomadasMisthodosias = value;
		}
	}

	public class OrarioDdDto
	{
		public int Id { get; set; }

		public string Perigrafi { get; set; }

		public bool PliresOrario { get; set; }

		public EidosOrariou EidosOrariou { get; set; }
	}

	public class OrarioErgazomenouMeOrarioDetailDto : ErgazomenosOrarioDto
	{
		public OrarioDetailDto Orario { get; set; }
	}

	[EntityType("OrarioVardia")]
	public class OrarioVardiaDto : EntityDto<int>
	{
		/// <summary>
		/// Περιγραφή
		/// </summary>
		public string Perigrafi { get; set; }

		public string Orario { get; set; }

		public int OrarioId { get; set; }

		public TimeSpan? OraEnarxis { get; set; }

		public short Lepta { get; set; }

		public ImeresEvdomadas ImeresEvdomadas { get; set; }

		/// <summary>
		/// A shift with no start time counts as total time; if its weekdays are also None, it is a
		/// weekly total.
		/// </summary>
		public bool SynoloChronou => !OraEnarxis.HasValue;
		public bool SynoloChronouEvdomadas => !OraEnarxis.HasValue && ImeresEvdomadas == ImeresEvdomadas.None;
	}

	/// <summary>
	/// One cell of a shift grid: a time range, optional links to a schedule and its shift, and the
	/// employees placed in it.
	/// </summary>
	public class KeliVardiasDto
	{
		public string Perigrafi { get; set; }

		public int? OrarioId { get; set; }
		public int? OrarioVardiaId { get; set; }

		public DateTime Apo { get; set; }

		public DateTime Eos { get; set; }

		public bool SynoloChronou { get; set; }

		public List<ErgazomenosForVardiesDto> Ergazomenoi { get; set; }
	}
}
