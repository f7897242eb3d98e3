/*
 * Declares the filter criteria for the XrimatikosKatalogos list. Each public field is a
 * FilterCriteriaDto with a Name equal to the field name, a Greek label, a type given as text, and
 * the IsSelected and IsHiddenFromUI flags. GetFilters overrides the BaseListOfFilters member and
 * returns all twenty in a fixed order that differs from declaration order. Each call builds a new
 * list but reuses the same field instances, so a change to one criterion shows in every list taken
 * from the same object.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
	public class XrimatikosKatalogosListFilters : BaseListOfFilters, IListOfFilters
	{
		/// <summary>
		/// The only criterion here without a Label; it is hidden from the UI, so no label is shown.
		/// </summary>
		public FilterCriteriaDto EtosId = new()
		{
			Name = "EtosId",
			Type = "int",
			IsHiddenFromUI = true
		};

		/// <summary>
		/// Etos sets IsSelected to false explicitly, unlike AAXrisis and many others that set it
		/// true; Kaids, the date criteria and the later list criteria leave it unset.
		/// </summary>
		public FilterCriteriaDto Etos = new()
		{
			Name = "Etos",
			Label = "Έτος",
			Type = "string",
			IsSelected = false,
		};

		/// <summary>
		/// AAXrisis takes a single value, alongside the separate AAXrisisApo and AAXrisisEos
		/// criteria.
		/// </summary>
		public FilterCriteriaDto AAXrisis = new()
		{
			Name = "AAXrisis",
			Label = "Α/Α Χρήσης",
			Type = "int",
			IsSelected = true
		};

		public FilterCriteriaDto AAXrisisApo = new()
		{
			Name = "AAXrisisApo",
			Label = "Α/Α Χρήσης Από",
			Type = "int",
			IsSelected = true
		};

		public FilterCriteriaDto AAXrisisEos = new()
		{
			Name = "AAXrisisEos",
			Label = "Α/Α Χρήσης Έως",
			Type = "int",
			IsSelected = true
		};

		public FilterCriteriaDto KA = new()
		{
			Name = "KA",
			Label = "KA",
			Type = "string",
			IsSelected = true
		};

		/// <summary>
		/// Kaids takes a list of long keys, while KA above takes a string.
		/// </summary>
		public FilterCriteriaDto Kaids = new()
		{
			Name = "Kaids",
			Label = "Επιλογή ΚΑ",
			Type = "List<long>"
		};

		public FilterCriteriaDto PerigrafiKA = new()
		{
			Name = "PerigrafiKA",
			Label = "Περιγραφή KA",
			Type = "string",
			IsSelected = true
		};

		public FilterCriteriaDto PerigrafiKatalogou = new()
		{
			Name = "PerigrafiKatalogou",
			Label = "Περιγραφή Kαταλόγου",
			Type = "string",
			IsSelected = true
		};

		/// <summary>
		/// The only bool criterion here, so the only one given a DataMap, taken from the inherited
		/// static GetBooleanDatamap.
		/// </summary>
		public FilterCriteriaDto IsBebaiomeno = new()
		{
			Name = "IsBebaiomeno",
			Label = "Βεβαιωμένο",
			Type = "bool",
			IsSelected = true,
			DataMap = GetBooleanDatamap()
		};

		public FilterCriteriaDto OfeilethsEponymia = new()
		{
			Name = "OfeilethsEponymia",
			Label = "Επωνυμία Οφειλέτη",
			Type = "string",
			IsSelected = true
		};

		public FilterCriteriaDto OfeilethsAfm = new()
		{
			Name = "OfeilethsAfm",
			Label = "ΑΦΜ Οφειλέτη",
			Type = "string",
			IsSelected = true
		};

		/// <summary>
		/// Declared with Type string despite the Id name, and both selected and hidden from the UI.
		/// </summary>
		public FilterCriteriaDto OfeiletisId = new()
		{
			Name = "OfeiletisId",
			Label = "Id Οφειλέτη",
			Type = "string",
			IsSelected = true,
			IsHiddenFromUI = true
		};

		public FilterCriteriaDto HmerominiaKataxorisisApo = new()
		{
			Name = "HmerominiaKataxorisisApo",
			Label = "Ημ. Καταχώρησης Από",
			Type = "DateTime"
		};

		public FilterCriteriaDto HmerominiaKataxorisisEos = new()
		{
			Name = "HmerominiaKataxorisisEos",
			Label = "Ημ. Καταχώρησης Έως",
			Type = "DateTime"
		};

		/// <summary>
		/// Hidden from the UI, with a Label equal to its Name.
		/// </summary>
		public FilterCriteriaDto TelosTag = new()
		{
			Name = "TelosTag",
			Label = "TelosTag",
			Type = "string",
			IsHiddenFromUI = true,
		};

		/// <summary>
		/// List&lt;string&gt;, while Perioxh and Diaxeirisi below take List&lt;int&gt;. Type values
		/// are plain strings, so the compiler does not catch a misspelt one.
		/// </summary>
		public FilterCriteriaDto XrisiAVevaiosis = new()
		{
			Name = "XrisiAVevaiosis",
			Label = "Χρήση Α' Βεβ.",
			Type = "List<string>",
		};

		public FilterCriteriaDto HmerominiaAVevaiosis = new()
		{
			Name = "HmerominiaAVevaiosis",
			Label = "Ημ. Α' Βεβ.",
			Type = "DateTime",
		};

		public FilterCriteriaDto Perioxh = new()
		{
			Name = "Perioxh",
			Label = "Περιοχή",
			Type = "List<int>",
		};

		public FilterCriteriaDto Diaxeirisi = new()
		{
			Name = "Diaxeirisi",
			Label = "Διαχείριση",
			Type = "List<int>",
		};

		/// <summary>
		/// The filters.
		/// </summary>
		/// <returns></returns>
		public override IList<FilterCriteriaDto> GetFilters () =>
			new List<FilterCriteriaDto>
			{
				this.EtosId,
				this.Etos,
				this.AAXrisis,
				this.AAXrisisApo,
				this.AAXrisisEos,
				this.HmerominiaKataxorisisApo,
				this.HmerominiaKataxorisisEos,
				this.IsBebaiomeno,
				this.KA,
				this.Kaids,
				this.OfeilethsAfm,
				this.OfeilethsEponymia,
				this.OfeiletisId,
				this.PerigrafiKA,
				this.PerigrafiKatalogou,
				this.TelosTag,
				this.XrisiAVevaiosis,
				this.HmerominiaAVevaiosis,
				this.Perioxh,
				this.Diaxeirisi,
			};
	}
}
