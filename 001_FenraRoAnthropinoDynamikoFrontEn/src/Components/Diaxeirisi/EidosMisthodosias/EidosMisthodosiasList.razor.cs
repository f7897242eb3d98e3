/*
 * An authorized list page of pay-type rows, filtered by employee id, that fetches pages through
 * the HTTP service and can act as a selector whose chosen ids map to and from the base selection.
 * Deleting takes two steps: IdToDelete is set first, then DeleteRow removes that row and reloads.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.DataModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.EidosMisthodosias;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route(Path)]
public partial class EidosMisthodosiasList : BaseList<EidosMisthodosiasListDto>
{
	[Parameter]
	public bool IsSelectionMode { get; set; }

	[Parameter]
	public int? ErgazomenosId { get; set; }

	[Parameter]
	public List<int> SelectedIds
	{
		get => SelectedItems.Select(si => si.Id).ToList();
		// Builds DTOs carrying only Id, so their other fields stay at defaults; a null list throws
		// here.
		set => SelectedItems = value.Select(x => new EidosMisthodosiasListDto { Id = x }).ToList();
	}

	[Inject]
	public EidosMisthodosiasHttpService EidosMisthodosiasHttpService { get; set; }
	public int? IdToDelete { get; set; }
	
	protected override void OnInitialized()
	{
		// A null ErgazomenosId becomes an empty-string filter value, since nullable ToString
		// returns "" for null.
		InitialFilters.Add(new PropertyFilter("ErgazomenosId", ErgazomenosId.ToString()));
	}

	public override async Task LoadSubset()
	{
		Subset = await EidosMisthodosiasHttpService.GetSubset<EidosMisthodosiasListDto>(SubsetRequest, "GetListSubset");
	}
	
	public async Task DeleteRow()
	{
		if (IdToDelete is not null)
			await EidosMisthodosiasHttpService.Delete(IdToDelete.Value);
		
		// The grid reloads even when IdToDelete was null and nothing was deleted.
		ReloadGridData();

		IdToDelete = null;
		StateHasChanged();
	}

    private const string Path = "/Diaxeirisi/EidosMisthodosias";
}
