/*
 * Routed, authorized Blazor list page showing ErgazomenosEntaksiApochorisiDto rows through
 * BaseList. On init it fills the lookup lists the grid uses and adds a sort by Imerominia to
 * SubsetRequest, which LoadSubset sends for each page. Deletion takes SelectedForDelete, picks the
 * Apochorisi or Entaksi service by its Typos, then clears the selection and reloads the grid.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.EntaksiApochorisi;

[Route("/entaksi-apochorisi")]
[Authorize]
[Layout(typeof(LayoutChooser))]

public partial class EntaksiApochorisiList : BaseList<ErgazomenosEntaksiApochorisiDto>
{
	[Inject] public ErgazomenosEntaksiApochorisiHttpService ErgazomenosEntaksiApochorisiHttpService { get; set; }
	[Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }
	[Inject] public ErgazomenosApochorisiHttpService ErgazomenosApochorisiHttpService { get; set; }
	[Inject] public ErgazomenosEntaksiHttpService ErgazomenosEntaksiHttpService { get; set; }

	public bool IsSettingUpOrganogrammaFilters { get; set; } = true;
	public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new OrganogrammaFiltersDto();

	public List<Pair<int, string>> TropoiEntaksis { get; set; }
	public List<Pair<int, string>> TyposEntaksiApochorisiPairs { get; set; }
	public List<Pair<int, string>> TropoiApochorisis { get; set; }
	public ErgazomenosEntaksiApochorisiDto SelectedForEdit { get; set; }
	public ErgazomenosEntaksiApochorisiDto SelectedForDelete { get; set; }

	protected override async Task OnInitializedAsync()
	{
		// Built locally from the enum's descriptions; the two lists below each need a server call,
		// made one after the other.
		TyposEntaksiApochorisiPairs = EnumHelper.GetDescriptionsList<TyposEntaksiApochorisi>();
		// The grid's "Τρόπος" column resolves ids against these lists; an id missing from a list
		// (or 0, no way chosen) shows an empty cell.
		TropoiApochorisis = await PairsHttpService.GetTropousApochorisis();
		TropoiEntaksis = await PairsHttpService.GetTropousEntaksis();
		// Added once at init, so every later LoadSubset call carries this sort with the rest of
		// SubsetRequest.
		SubsetRequest.Sorts.Add(new PropertySort(nameof(ErgazomenosEntaksiApochorisiDto.Imerominia), true));
	}

	public override async Task LoadSubset()
	{
		Subset = await ErgazomenosEntaksiApochorisiHttpService.GetErgazomenosEntaksiApochorisiSubset(SubsetRequest);
	}

	public async Task OnDeleteItemClicked()
	{
		// With nothing selected there is nothing to delete, so the click does nothing.
		if (SelectedForDelete == null) return;

		// Both kinds of row share this grid but are deleted through separate services; any Typos
		// other than Apochorisi goes to the Entaksi service.
		if(SelectedForDelete.Typos == TyposEntaksiApochorisi.Apochorisi)
		{
			await ErgazomenosApochorisiHttpService.Delete(SelectedForDelete.Id);
		}
		else
		{
			await ErgazomenosEntaksiHttpService.Delete(SelectedForDelete.Id);
		}

		// Not reached if either Delete call throws, so the selection and grid stay as they were.
		OnItemDeleted();
	}

	private void OnItemDeleted()
	{
		// Cleared first, so a repeated click without a new selection does nothing.
		SelectedForDelete = null;
		ReloadGridData();
	}
}
