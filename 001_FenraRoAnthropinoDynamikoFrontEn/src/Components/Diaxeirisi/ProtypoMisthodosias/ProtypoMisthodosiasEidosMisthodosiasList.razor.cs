/*
 * Keeps the Model list of ProtypoMisthodosiasEidosMisthodosiasListDto entries for one
 * ProtypoMisthodosiasId, with ActiveTabIndex marking the selected entry. On initialization it
 * fetches all EidiMisthodosias pairs, and the derived properties compare their keys with each
 * entry's EidosmisthodosiasId. Adding appends an entry and selects it, while a change goes to the
 * parent through OnModelChanged before the selection is found again by entry Id.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.ProtypoMisthodosias;

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

[Layout(typeof(LayoutChooser))]
public partial class ProtypoMisthodosiasEidosMisthodosiasList
{
    [Parameter]
    public int ProtypoMisthodosiasId { get; set; }

    [Parameter]
    public List<ProtypoMisthodosiasEidosMisthodosiasListDto> Model { get; set; }

    [Parameter]
    public EventCallback OnModelChanged { get; set; }

    [Parameter]
    public bool DisabledProtypo { get; set; }

    [Inject]
    public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; }
    
    [Inject]
    public ProtypaMisthodosiasHttpService ProtypaMisthodosiasHttpService { get; set; }

    public int ActiveTabIndex { get; set; } = 0;
    public List<Pair<int, string>> EidiMisthodosias { get; set; } = new List<Pair<int, string>>();
    
    /// <summary>
    /// Follows the order of EidiMisthodosias, not of Model, and lists each pair once even when
    /// several entries share its key.
    /// </summary>
    public List<Pair<int, string>> ExistingEidiMisthodosias => EidiMisthodosias.Where(em => Model.Any(x => x.EidosmisthodosiasId == em.Key)).ToList();
    
    /// <summary>
    /// True while some fetched key is unused by Model; for example, keys {1,2,3} against entry ids
    /// {1,3} leave {2}, so adding is allowed.
    /// </summary>
    public bool CanAddEidiMisthodosias => EidiMisthodosias.Select(x => x.Key).Except(Model.Select(x => x.EidosmisthodosiasId)).Count() > 0;
    
    protected override async Task OnInitializedAsync()
    {
        EidiMisthodosias = await PairsMisthodosiaHttpService.GetEidiMistodosiasAsync();
    }
    
    public void OnAddClicked()
    {
        Model.Add(new ProtypoMisthodosiasEidosMisthodosiasListDto()
        {
            ProtypoMisthodosiasId = ProtypoMisthodosiasId
        });

        // The new entry is last, so Count - 1 selects it.
        ActiveTabIndex = Model.Count - 1;
        StateHasChanged();
    }

    public async Task OnEidosMisthodosiasChanged(int id)
    {
        await OnModelChanged.InvokeAsync();

        // Runs after the parent callback so the lookup sees Model as it stands afterwards;
        // FindIndex yields -1 when no entry has this Id.
        ActiveTabIndex = Model.FindIndex(m => m.Id == id);
        StateHasChanged();
    }
}
