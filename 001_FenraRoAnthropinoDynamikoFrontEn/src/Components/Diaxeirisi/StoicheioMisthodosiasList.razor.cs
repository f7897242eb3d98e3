/*
 * Lists payroll item templates in a paged grid fed by the base list class, and can also serve as a
 * picker. OnInitializedAsync sets the initial sorts and filters and loads the lookup pairs.
 * LoadSubset replaces Subset with the page the service returns for SubsetRequest. When the list is
 * loaded for selection with SelectedEidosSymvasisId, a NotInEidosSymvasisId filter is added.
 * Chosen rows go back to the parent in one of two ways: in single selection, straight from the
 * SelectedProtypa setter, and in multiple selection, as a batch through
 * OnInsertSelectedProtypaClick. Rows are coloured by group type, and closing the edit modal
 * reloads the page.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.StoicheiaMisthodosias;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Newtonsoft.Json;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi;

[Authorize]
[Layout(typeof(LayoutChooser))]
public partial class StoicheioMisthodosiasList : BaseList<StoicheioMisthodosiasProtypoListDto> {
	
	[Inject] public StoicheiaMisthodosiasHttpService StoicheioMisthodosiasHttpService { get; set; }
	[Inject] public StoicheioMisthodosiasIstorikoHttpService StoicheioMisthodosiasIstorikoHttpService { get; set; }
	[Inject] public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; }
	
	[Parameter]
	public int? SelectedStoicheioMisthodosiasProtypoId { get; set; }
	[Parameter]
	public int? SelectedEidosSymvasisId { get; set; }
	[Parameter]
	public bool LoadedForSelection { get; set; }

	[Parameter]
	public EventCallback<List<StoicheioMisthodosiasProtypoListDto>> AddSelectedProtypaClicked { get; set; }
	[Parameter]
	public EventCallback<StoicheioMisthodosiasProtypoListDto> AddSelectedProtypoClicked { get; set; }
	/// <summary>
	/// Defaults to Multiple. In Single mode, the SelectedProtypa setter reports each choice
	/// straight to the parent.
	/// </summary>
	[Parameter]
	public GridSelectionMode SelectionMode { get; set; } = GridSelectionMode.Multiple;
	
	[Parameter]
	public ComponentListMode Mode { get; set; }
	private IEnumerable<StoicheioMisthodosiasProtypoListDto> _selectedProtypa = new List<StoicheioMisthodosiasProtypoListDto>();
	/// <summary>
	/// The getter never returns null: a null backing value reads as a new empty list.
	/// </summary>
	public IEnumerable<StoicheioMisthodosiasProtypoListDto> SelectedProtypa
	{
		get => _selectedProtypa ?? new List<StoicheioMisthodosiasProtypoListDto>();
		set
		{
			_selectedProtypa = value;
			// κατι για να επιτρεπει μονο ένα
			if (SelectionMode == GridSelectionMode.Single)
			{
				// Passes the first selected row, or null when the selection is empty. The returned
				// Task is not awaited, so the setter returns before the parent's handler finishes.
				AddSelectedProtypoClicked.InvokeAsync(value.FirstOrDefault());
			}
		} 
	}

	public List<Pair<int, string>> TypoiYpologismou { get; set; }
	public List<Pair<int, string>> TypoiOmadasStoicheiouMisthodosias { get; set; }
	public List<Pair<int, string>> OmadaStoicheiouPairs { get; set; }
	public List<Pair<int, string>> StoicheiaMisthodosiasEktyposis { get; set; }
	public List<Pair<int, string>> EapKodikoiApodoxon { get; set; }
	public List<Pair<string, string>> EapForeisKratiseon { get; set; }
	public List<Pair<ApdEidikiKatigoria?, string>> ApdEidikesKatigories { get; set; }
	/// <summary>
	/// Fixed options that map true to Ναι and false to Όχι, for boolean dropdowns.
	/// </summary>
	public List<Pair<bool, string>> DummyDropdown { get; set; } = new List<Pair<bool, string>>
	{
		new Pair<bool, string>(true, "Ναι"),
		new Pair<bool, string>(false, "Όχι"),
	};
	public StoicheioMisthodosiasProtypoListDto SelectedDto { get; set; }
	public bool IsEditModalOpen { get; set; }
	
	
	protected override async Task OnInitializedAsync()
	{
		// Rows sort first by group type, then by KodikosTaldevel.
		InitialSorts.Add(new PropertySort(nameof(StoicheioMisthodosiasProtypoListDto.TyposOmadasStoicheiouMisthodosias), false));
		InitialSorts.Add(new PropertySort(nameof(StoicheioMisthodosiasProtypoListDto.KodikosTaldevel), false));
		InitialSorts.Add(new PropertySort(nameof(StoicheioMisthodosiasProtypoListDto.KodikosTaldevel), false));

		// The NotInEidosSymvasisId filter applies only when the list is loaded for selection and a
		// contract type id is given. Filter values are passed as strings.
		if (LoadedForSelection)
		{
			if (SelectedEidosSymvasisId.HasValue)
			{
				InitialFilters.Add(new PropertyFilter(nameof(SubsetRequest.NotInEidosSymvasisId), SelectedEidosSymvasisId.Value.ToString()));
			}
		}
		// When a template id is given, the list is narrowed to that one Id, whether or not it is
		// loaded for selection.
		if (SelectedStoicheioMisthodosiasProtypoId.HasValue)
		{
			InitialFilters.Add(new PropertyFilter(nameof(StoicheioMisthodosiasProtypoListDto.Id), SelectedStoicheioMisthodosiasProtypoId.Value.ToString()));
		}

		TypoiYpologismou = await PairsMisthodosiaHttpService.GetTyposYpologismouAsync();
		// These two lists come from enum descriptions and need no request. The second is keyed by
		// nullable ApdEidikiKatigoria values.
		TypoiOmadasStoicheiouMisthodosias = EnumHelper.GetDescriptionsList<TyposOmadasStoicheiouMisthodosias>();
		ApdEidikesKatigories = EnumHelper.GetDescriptionsListEnumNullable<ApdEidikiKatigoria>();
		EapForeisKratiseon = await PairsMisthodosiaHttpService.GetEapForeisKratiseonAsync();
		EapKodikoiApodoxon = await PairsMisthodosiaHttpService.GetEapKodikousApodoxonAsync();
		OmadaStoicheiouPairs = await PairsMisthodosiaHttpService.GetOmadesStoicheiouMisthodosiasForStoicheioMisthodosiasPairsAsync();
		StoicheiaMisthodosiasEktyposis = await PairsMisthodosiaHttpService.GetStoicheiaMisthodosiasEktyposisAsync();
	}

	public override async Task LoadSubset()
	{
		// Each call replaces Subset with the service's answer for the current SubsetRequest.
		Subset = await StoicheioMisthodosiasHttpService.GetListSubset(SubsetRequest);
	}

	public async Task OnInsertSelectedProtypaClick()
	{
		System.Console.WriteLine(JsonConvert.SerializeObject(SelectedProtypa));
		// ToList hands the parent a copy, so clearing the selection next does not empty the list
		// the parent received.
		await AddSelectedProtypaClicked.InvokeAsync(SelectedProtypa.ToList());
		((List<StoicheioMisthodosiasProtypoListDto>)SelectedProtypa).Clear();
		// Refreshes the grid after the selection has been cleared.
		ReloadGridData();
	}
	
	private void OnRowRenderHandler(GridRowRenderEventArgs args)
	{
		var dto = args.Item as StoicheioMisthodosiasProtypoListDto;
		// The null-forgiving ! assumes every row is a StoicheioMisthodosiasProtypoListDto. The
		// row's CSS class comes from its group type.
		args.Class = dto!.TyposOmadasStoicheiouMisthodosias.GetBackgroundColorOmadas();
	}
	
	public async Task OnCloseModal()
	{
		// Closing the modal reloads the subset, so the grid shows any edits made in it.
		IsEditModalOpen = false;
		await LoadSubset();
	}
	
	public void OnEditModalClicked(StoicheioMisthodosiasProtypoListDto dto)
	{
		// SelectedDto is set before the flag, and StateHasChanged makes the modal open at once
		// with that row.
		SelectedDto = dto;
		IsEditModalOpen = true;
		StateHasChanged();
	}
}
