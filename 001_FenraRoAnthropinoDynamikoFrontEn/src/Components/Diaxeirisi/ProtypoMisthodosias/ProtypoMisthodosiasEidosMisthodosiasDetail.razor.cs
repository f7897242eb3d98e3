/*
 * Backs a Blazor detail form for one ProtypoMisthodosiasEidosMisthodosias entry belonging to the
 * parent ProtypoMisthodosiasId. OnInitializedAsync fills the option lists and then either loads
 * the entry by its id or starts a new one tied to the parent. Save and delete go through
 * ProtypaMisthodosiasHttpService and then report to the parent through OnModelChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.ProtypoMisthodosias;

[Layout(typeof(LayoutChooser))]
public partial class ProtypoMisthodosiasEidosMisthodosiasDetail
{
    [Parameter]
    public int? ProtypoMisthodosiasEidosMisthodosiasId { get; set; }

    [Parameter]
    public int ProtypoMisthodosiasId { get; set; }

    [Parameter]
    public EventCallback<int> OnModelChanged { get; set; }

    [Parameter]
    public List<Pair<int, string>> EidiMisthodosias { get; set; } = null!;
    
    [Parameter]
    public List<Pair<int, string>> ExistingEidiMisthodosias { get; set; } = null!;

    [Parameter]
    public List<Pair<int, string>> AntigrafomenaEidiMisthodosias { get; set; } = null!;

    [Inject] 
    public ProtypaMisthodosiasHttpService ProtypaMisthodosiasHttpService { get; set; } = null!;

    [Inject]
    public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; } = null!;

    /// <summary>
    /// For a new entry (Id zero or less) this drops every item also found in
    /// ExistingEidiMisthodosias, so an item already attached cannot be chosen again. An existing
    /// entry gets the full list.
    /// </summary>
    public List<Pair<int, string>> EidiMisthodosiasDropDown =>
        Model.Id <= 0 ? EidiMisthodosias.Except(ExistingEidiMisthodosias).ToList() : EidiMisthodosias;

    public List<Pair<int, string>> TropoiLeitourgias { get; set; } = null!;

    public List<Pair<int, string>> StoicheiaMisthodosiasEktyposis { get; set; } = null!;

    public ProtypoMisthodosiasEidosMisthodosiasDetailDto Model { get; set; } = null!;

    /// <summary>
    /// Delete calls the service only when this holds a value, and resets it to null afterwards
    /// either way.
    /// </summary>
    public int? IdToDelete { get; set; }

    public bool IsAntigrafomenoEidosVisible => Model.TroposLeitourgias == ProtypoMisthodosiasTroposLeitourgias.ChrisiKoinonStoicheionAntigrafomenouEidous;

    protected override async Task OnInitializedAsync()
    {
        TropoiLeitourgias = EnumHelper.GetDescriptionsList<ProtypoMisthodosiasTroposLeitourgias>();

        StoicheiaMisthodosiasEktyposis = await PairsMisthodosiaHttpService.GetStoicheiaMisthodosiasEktyposisAsync();

        // A null, zero or negative id all mean a new entry, which starts empty except for the
        // parent id.
        if (ProtypoMisthodosiasEidosMisthodosiasId.HasValue && ProtypoMisthodosiasEidosMisthodosiasId.Value > 0)
        {
            Model = await ProtypaMisthodosiasHttpService.GetProtypoMisthodosiasEidosMisthodosiasById(ProtypoMisthodosiasEidosMisthodosiasId.Value);
        }
        else
        {
            Model = new ProtypoMisthodosiasEidosMisthodosiasDetailDto
            {
                ProtypoMisthodosiasId = ProtypoMisthodosiasId
            };
        }

        StateHasChanged();
    }

    public async Task OnSaveClicked()
    {
        // An Id above zero means a stored row, so it is updated; otherwise it is created. Model is
        // replaced by the returned DTO, so after a create Model.Id holds the new id sent to
        // OnModelChanged.
        if (Model.Id > 0)
            Model = await ProtypaMisthodosiasHttpService.UpdateProtypoMisthodosiasEidosMisthodosias(Model);
        else
            Model = await ProtypaMisthodosiasHttpService.CreateProtypoMisthodosiasEidosMisthodosias(Model);

        await OnModelChanged.InvokeAsync(Model.Id);
        StateHasChanged();
    }

    public async Task Delete()
    {
        if (IdToDelete != null)
            await ProtypaMisthodosiasHttpService.DeleteProtypoMisthodosiasEidosMisthodosias(IdToDelete!.Value);

        IdToDelete = null;
        // With no argument the callback receives default int, 0.
        await OnModelChanged.InvokeAsync();
        StateHasChanged();
    }
}
