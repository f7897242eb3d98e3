/*
 * Code-behind for a Blazor step that loads payroll calculations for a submission request and picks
 * the service call by the request's runtime type. It keeps the selected calculation ids both on
 * the request object the parent passed in and in the parent's callback. At initialisation the
 * selection is rebuilt from ids already stored on the request, so a request that carries ids opens
 * with those rows selected.
 */
using System.Collections.ObjectModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Provoles;

public partial class EktyposiGiaTameiaFormStepKatastaseis
{
	[Inject] private YpologismosMisthodosiasHttpService _ypologismosMisthodosiasHttpService { get; set; }
	[Parameter] public ProvoliMisthodosiasRequest ProvoliMisthodosiasRequest { get; set; }
	[Parameter] public EventCallback<IEnumerable<int>> SelectedMisthodotikesKatastaseisChanged { get; set; }
		
	public bool IsLoading { get; set; }

	public ObservableCollection<YpologismosMisthodosiasListDto> MisthodotikesKatastaseis { get; set; } = new();

	public IEnumerable<YpologismosMisthodosiasListDto> SelectedMisthodotikesKatastaseis
	{
		get => _selectedMisthodotikesKatastaseis;
		set
		{
			_selectedMisthodotikesKatastaseis = new List<YpologismosMisthodosiasListDto>(value);
			// The ids are written into the parent's request object, so the shared request holds
			// the current selection even before the callback runs.
			ProvoliMisthodosiasRequest.SelectedYpologismoiMisthodosiasIds = _selectedMisthodotikesKatastaseis.Select(mk => mk.Id).ToList();
			InvokeAsync(async () =>
				{
						// This passes a deferred Select over the backing list, which is evaluated
						// when enumerated against whatever list the field holds at that moment.
						await SelectedMisthodotikesKatastaseisChanged.InvokeAsync(_selectedMisthodotikesKatastaseis.Select(mk => mk.Id));
					}
			);
		}
	}

	
	private List<YpologismosMisthodosiasListDto> _selectedMisthodotikesKatastaseis { get; set; } = new List<YpologismosMisthodosiasListDto>();

	protected override async Task OnInitializedAsync()
	{
		IsLoading = true;
		
		var ypologismoi = new List<YpologismosMisthodosiasListDto>();
		
		// An EktyposiGiaTameiaRequest goes to the call that takes that subtype, and any other
		// request goes to the base-type call.
		if (ProvoliMisthodosiasRequest is EktyposiGiaTameiaRequest)
		{
			var request = ProvoliMisthodosiasRequest as EktyposiGiaTameiaRequest;
			ypologismoi = await _ypologismosMisthodosiasHttpService.GetYpologismousGiaProvoliTameionMeStoicheia(request);
		}
		else
		{
			ypologismoi = await _ypologismosMisthodosiasHttpService.GetYpologismousGiaProvoliTameion(ProvoliMisthodosiasRequest);
		}


		// A null result keeps the initial empty collection.
		if (ypologismoi != null)
		{
			MisthodotikesKatastaseis = new ObservableCollection<YpologismosMisthodosiasListDto>(ypologismoi);
		}

		if (ProvoliMisthodosiasRequest.SelectedYpologismoiMisthodosiasIds?.Any() == true)
		{
			// Ids with no matching loaded calculation are dropped. Assigning the field rather than
			// the property skips both the callback and the rewrite of the request's ids.
			_selectedMisthodotikesKatastaseis = MisthodotikesKatastaseis.Where(mk => ProvoliMisthodosiasRequest.SelectedYpologismoiMisthodosiasIds.Contains(mk.Id)).ToList();
		}

		IsLoading = false;
		StateHasChanged();
	}
}
