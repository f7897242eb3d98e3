/*
 * Shows an employee's languages as a collapsible paged list and keeps the document list down to
 * language documents. The language catalogue and the proficiency descriptions are loaded once at
 * start-up. When a row's language is picked, the catalogue entry is looked up and its details are
 * copied onto that row. New rows are built here and handed to the base list.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Newtonsoft.Json;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Gnwseis;

[Layout(typeof(LayoutChooser))]
public partial class GlossesErgazomenouList : CollapsablePagedList<ErgazomenosGlossaDto, CollapsableViewModel<ErgazomenosGlossaDto>>
{
    [Parameter]
    public List<ErgazomenosEggrafoListDto> Eggrafa
    {
        get => null;
        // The getter returns null, so documents only flow in; the setter keeps those whose
        // DmsDomainType equals the Glossa domain name.
        set => EggrafaGlosson = value.Where(e => e.DmsDomainType == ProsopikoDmsDomainTypes.Glossa.Name).ToList();
    }

    [Parameter] public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChange { get; set; }

    public List<ErgazomenosEggrafoListDto> EggrafaGlosson { get; set; }
    [Inject] public CacheListsService CacheListsService { get; set; }
    public GlossaDto[] GlossesList { get; set; }
    public List<Pair<EparkeiaGlossas, string>> EparkeiaGlossas { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // OnGlossaChangedHandler searches this array, so it must be loaded first.
        GlossesList = await CacheListsService.GetAllGlossesCached();
        EparkeiaGlossas = EnumHelper.GetDescriptionsListEnum<EparkeiaGlossas>();
        StateHasChanged();
    }

    private async Task OnGlossaChangedHandler(int id, int glossaErgazomenouId)
    {
        var glosaErg = CollapsableVM.Where(a => a.Model.Id == glossaErgazomenouId).FirstOrDefault();

        var glos = GlossesList.Where(a => a.Id == id).FirstOrDefault();

        // Every catalogue field shown on the row is copied together, so the row's details match
        // its new GlossaId.
        glosaErg.Model.GlossaId = glos.Id;
        glosaErg.Model.Glossa = glos.Perigrafi;
        glosaErg.Model.Kodikos = glos.Kodikos;
        glosaErg.Model.EE = glos.EE;
        glosaErg.Model.Xeni = glos.Xeni;

        await OnEntityStateChanged.InvokeAsync(true);
    }

    private async Task OnAddGlossaHandler()
    {
        // Both dates start as the current time, and NewDtoId marks the row as not yet saved.
        var glossaErgazomenouDto = new ErgazomenosGlossaDto
        {
            Id = NewDtoId,
            ErgazomenosId = (int) ErgazomenosId,
            ImerominiaApoktisis = DateTime.Now,
            ImerominiaKatathesis = DateTime.Now
        };
        await OnAddItemClicked(glossaErgazomenouDto);
    }
}
