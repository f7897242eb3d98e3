/*
 * Code-behind for a Blazor step that fetches employees for a payroll submission request through
 * the HTTP service. It restores any selection whose ids the request already carries, and reports
 * later selection changes to the parent as a list of ids through a callback.
 */
using System.Collections.ObjectModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Provoles;

public partial class EktyposiGiaTameiaFormStepErgazomenoi
{
	[Inject] private YpologismosMisthodosiasHttpService _ypologismosMisthodosiasHttpService { get; set; }
	[Parameter] public ProvoliMisthodosiasRequest ProvoliMisthodosiasRequest { get; set; }
	[Parameter] public EventCallback<IEnumerable<int>> SelectedErgazomenoiChanged { get; set; }

	public bool IsLoading { get; set; }

	public ObservableCollection<ErgazomenosProsopikoListDto> Ergazomenoi { get; set; } = new();

	public IEnumerable<ErgazomenosProsopikoListDto> SelectedErgazomenoi
	{
		get => _selectedErgazomenoi;
		set
		{
			// The incoming sequence is copied, so later changes to the caller's collection do not
			// alter the stored selection.
			_selectedErgazomenoi = new List<ErgazomenosProsopikoListDto>(value);
			// When the selected count equals the loaded count, an empty id list is sent instead of
			// the ids. For example, 5 of 5 selected sends [], while 2 of 5 sends those two ids.
			// Only the counts are compared, not which items they are.
			IEnumerable<int> selectectedErgazomenoi = _selectedErgazomenoi.Count.Equals(Ergazomenoi.Count) ? new List<int>() : _selectedErgazomenoi.Select(o => o.Id).ToList();
			// The callback is dispatched through the component's InvokeAsync because a property
			// setter cannot await.
			InvokeAsync(async () =>
				{
						await SelectedErgazomenoiChanged.InvokeAsync(selectectedErgazomenoi);
					}
			);
		}
	}


	private List<ErgazomenosProsopikoListDto> _selectedErgazomenoi { get; set; } = new List<ErgazomenosProsopikoListDto>();

	protected override async Task OnInitializedAsync()
	{
		IsLoading = true;
		
		var ergazomenoi = new List<ErgazomenosProsopikoListDto>();
		
		ergazomenoi = await _ypologismosMisthodosiasHttpService.GetErgazomenousGiaProvoliTameion(ProvoliMisthodosiasRequest);
		// A null response leaves the initial empty collection in place.
		if (ergazomenoi != null)
		{
			Ergazomenoi = new ObservableCollection<ErgazomenosProsopikoListDto>(ergazomenoi);
		}

		if (ProvoliMisthodosiasRequest.SelectedErgazomenoiIds?.Any() == true)
		{
			// The selection is rebuilt by matching ids against the loaded employees, so ids with
			// no loaded employee are dropped. Assigning the backing field directly means no
			// callback fires during initialisation.
			_selectedErgazomenoi = Ergazomenoi.Where(mk => ProvoliMisthodosiasRequest.SelectedErgazomenoiIds.Contains(mk.Id)).ToList();
		}
		
		

		IsLoading = false;
		StateHasChanged();
	}

}
