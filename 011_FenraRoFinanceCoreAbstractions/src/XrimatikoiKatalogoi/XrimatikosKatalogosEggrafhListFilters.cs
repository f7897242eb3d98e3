/*
 * Declares the filter criteria for a list of XrimatikosKatalogos entries. Each public field is a
 * FilterCriteriaDto holding a Name equal to the field name, a Greek label, a type given as text
 * and optional UI flags. GetFilters overrides the BaseListOfFilters member and returns all nine in
 * a fixed order that differs from declaration order. Each call builds a new list but reuses the
 * same field instances, so a change to one criterion shows in every list taken from the same
 * object.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
	public class XrimatikosKatalogosEggrafhListFilters : BaseListOfFilters, IListOfFilters
	{
		/// <summary>
		/// GetBooleanDatamap is inherited and must be static, since field initializers cannot call
		/// instance members.
		/// </summary>
		public FilterCriteriaDto HasDoseis = new() { Name = "HasDoseis", Label = "Με Δόσεις", Type = "bool", DataMap = GetBooleanDatamap() };
		public FilterCriteriaDto Vevaiomenes = new() { Name = "Vevaiomenes", Label = "Βεβαιωμένες", Type = "bool", DataMap = GetBooleanDatamap() };

		/// <summary>
		/// Hidden from the UI and given no Label, but still returned by GetFilters, so EtosId can
		/// be set by code without being shown.
		/// </summary>
		public FilterCriteriaDto EtosId = new() { Name = "EtosId", Type = "int", IsHiddenFromUI = true };
		public FilterCriteriaDto Kaids = new() { Name = "Kaids", Label = "Επιλογή ΚΑ", Type = "List<long>" };
		/// <summary>
		/// Each end of these pairs is a separate criterion; nothing here ties the two together.
		/// </summary>
		public FilterCriteriaDto HmerominiaLixisApo = new() { Name = "HmerominiaLixisApo", Label = "Ημ/νία Λήξης Από", Type = "DateTime" };
		public FilterCriteriaDto HmerominiaLixisEos = new() { Name = "HmerominiaLixisEos", Label = "Ημ/νία Λήξης Έως", Type = "DateTime" };
		public FilterCriteriaDto OfeilethsEponimiaApo = new() { Name = "OfeilethsEponimiaApo", Label = "Επωνυμία Από", Type = "string" };
		public FilterCriteriaDto OfeilethsEponimiaEos = new() { Name = "OfeilethsEponimiaEos", Label = "Επωνυμία Έως", Type = "string" };
		public FilterCriteriaDto OfeilethsAfm = new() { Name = "OfeilethsAfm", Label = "ΑΦΜ", Type = "string" };


		/// <summary>
		/// The filters.
		/// </summary>
		/// <returns></returns>
		public override IList<FilterCriteriaDto> GetFilters () =>
			new List<FilterCriteriaDto>
			{
				this.HasDoseis,
				this.EtosId,
				this.Kaids,
				this.Vevaiomenes,
				this.HmerominiaLixisApo,
				this.HmerominiaLixisEos,
				this.OfeilethsEponimiaApo,
				this.OfeilethsEponimiaEos,
				this.OfeilethsAfm,
			};
	}
}
