/*
 * Blazor page that creates or edits one leave type, together with its list of template documents.
 * On load it fills the dropdown lists and, on the id route, fetches the existing record into
 * Model. Every grid edit changes Model in memory only, and OnSaveClicked sends the whole Model to
 * the server. Uploading or deleting a document's file is different: it calls the server at once
 * and copies the result back into the matching row of Model.ProtypaEggrafa.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Net.Http;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.AdeiesOraria.EidosAdeias;

[Authorize]
[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/EidosAdeias/{EidosAdeiasId:int}/")]
[Route("/Diaxeirisi/EidosAdeias/Create")]
public partial class EidosAdeiasDetail : ComponentBase
{
    [Parameter]
    public int? EidosAdeiasId { get; set; }

    [Inject]
    public EidosAdeiasHttpService EidosAdeiasHttpService { get; set; }

    [Inject]
    public PairsProsopikoHttpService PairsHttpService { get; set; }

    [Inject]
    public CacheListsService CacheListsService { get; set; }

    [Inject]
    public NavigationManager NavigationManager { get; set; }

    /// <summary>
    /// Starts as an empty DTO so the Create route has something to bind to. The id route replaces
    /// it with the fetched record.
    /// </summary>
    public EidosAdeiasDto Model { get; set; } = new EidosAdeiasDto();

    [Inject]
    private IProsopikoAppStateService _appStateService { get; set; }

    public List<Pair<int, string>> TypoiAdeias { get; set; }
    public List<Pair<int, string>> Ektyposeis { get; set; }

    public List<Pair<int, string>> EidiAdeiasElstat { get; set; }

    public EidosEggrafouDto[] EidiEggrafou { get; set; }

    /// <summary>
    /// Set only by OnTyposAdeiasChanged, so it always follows the current type and KodikosTaldevel.
    /// </summary>
    public bool IsImeresOriouDisabled { get; set; }

    public EidosAdeiasFiltroDto ToDelete { get; set; }
    /// <summary>
    /// The row waiting for file-deletion confirmation. OnDeleteDmsFileConfirmed acts on it and then
    /// resets it to null.
    /// </summary>
    public EidosAdeiasProtypoEggrafoDto ToDeleteDmsFile { get; set; }
    /// <summary>
    /// The row the grid has open for edit. OnUpdateProtypoEggrafoClicked writes the edited values
    /// into it.
    /// </summary>
    public EidosAdeiasProtypoEggrafoDto EditedProtypoEggrafo { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // AnefDiakopon is taken out, so it cannot be picked on this page.
        TypoiAdeias = EnumHelper.GetDescriptionsList<TyposAdeias>().Where(t => t.Key != (int)TyposAdeias.AnefDiakopon).ToList();
        EidiAdeiasElstat = EnumHelper.GetDescriptionsList<EidosAdeiasElstat>().ToList();
        EidiEggrafou = await CacheListsService.GetAllEidiEggrafoyAdeiasCached();
        Ektyposeis = await PairsHttpService.GetEktyposeisAitisisAdeiasAsync();

        if (EidosAdeiasId.HasValue)
        {
            Model = await EidosAdeiasHttpService.GetById(EidosAdeiasId.Value);
        }

        // Runs after Model is loaded so that the disabled flag and the MetraeiSanKanoniki reset
        // also apply to a record that came from the server.
        OnTyposAdeiasChanged((int)Model.TyposAdeias);
    }

    public void OnTyposAdeiasChanged(int typosAdeias)
    {
        // Days are locked for Kanoniki, and whenever KodikosTaldevel is set, since then the type
        // itself cannot be changed from the page either.
        IsImeresOriouDisabled = typosAdeias == (int)TyposAdeias.Kanoniki || !string.IsNullOrWhiteSpace(Model.KodikosTaldevel);
        Model.TyposAdeias = (TyposAdeias)typosAdeias;

        // MetraeiSanKanoniki can stay true only for OrioAnaErgazomeno. Choosing any other type
        // turns it off.
        if (Model.TyposAdeias != TyposAdeias.OrioAnaErgazomeno && Model.MetraeiSanKanoniki)
        {
            Model.MetraeiSanKanoniki = false;
        }
    }

    public void OnUpdateProtypoEggrafoClicked(GridCommandEventArgs args)
    {
        EidosAdeiasProtypoEggrafoDto newValue = (EidosAdeiasProtypoEggrafoDto)args.Item;
        // The grid edits a copy; the row opened for edit is the one updated (rows not yet saved all have Id 0).
        EidosAdeiasProtypoEggrafoDto entry = EditedProtypoEggrafo;

        // If no row is open for edit, the update is ignored.
        if (entry is not null)
        {
            entry.Perigrafi = newValue.Perigrafi;
            entry.EidosEggrafouId = newValue.EidosEggrafouId;
            entry.OdigiesSymplirosis = newValue.OdigiesSymplirosis;
            entry.Ypoxreotiko = newValue.Ypoxreotiko;
        }
    }
    public void OnCreateProtypoEggrafoClicked(GridCommandEventArgs args)
    {
        EidosAdeiasProtypoEggrafoDto newValue = (EidosAdeiasProtypoEggrafoDto)args.Item;
        // The new row takes the parent's current Id. It is stored with the rest of Model on the
        // next save.
        newValue.EidosAdeiasId = Model.Id;
        Model.ProtypaEggrafa.Add(newValue);
    }

    public void OnDeleteProtypoEggrafoClicked(GridCommandEventArgs args)
    {
        EidosAdeiasProtypoEggrafoDto old = (EidosAdeiasProtypoEggrafoDto)args.Item;
        // The row is removed only from the local list. The server sees the change on the next
        // save.
        Model.ProtypaEggrafa.Remove(old);
    }

    public async Task OnDeleteDmsFileConfirmed()
    {
        await OnDeleteFileClicked(ToDeleteDmsFile);
        ToDeleteDmsFile = null;
    }

    public async Task OnSaveClicked()
    {
        // The route decides the call: with an id the record is updated, on the Create route it is
        // created.
        if (EidosAdeiasId.HasValue)
        {
            Model = await EidosAdeiasHttpService.Update(Model);
        }
        else
        {
            Model = await EidosAdeiasHttpService.Create(Model);
            // After a create, the page moves to the id route, so later saves on this page go to
            // Update.
            NavigationManager.NavigateTo($"/Diaxeirisi/EidosAdeias/{Model.Id}");
        }

        // The cached leave-type pairs are cleared, so lists elsewhere reload them with this
        // change.
        PairsHttpService.ClearCachedEidiAdeias();
        StateHasChanged();
    }

    public async Task OnUploadFileClicked(InputFileChangeEventArgs e, EidosAdeiasProtypoEggrafoDto selectedDto)
    {
        //hack istead of patterns etc :(
        EidosAdeiasProtypoEggrafoDto matchingItem = Model.ProtypaEggrafa.FirstOrDefault(c => c.Id == selectedDto.Id);

        List<TaldevelStreamContent> files = new List<TaldevelStreamContent>
        {
            new() { FileName = e.File.Name, StreamContent = new StreamContent(e.File.OpenReadStream(_appStateService.FrontEndOptions.MaxAllowedUploadSizeInBytes)) }
        };

        selectedDto = await EidosAdeiasHttpService.UploadEggrafo(selectedDto, files);
        // Only DmsId and MimeType are copied back into the row found by Id. The row's other edits
        // are kept.
        matchingItem.DmsId = selectedDto.DmsId;
        matchingItem.MimeType = selectedDto.MimeType;
        StateHasChanged();
    }

    public async Task OnDeleteFileClicked(EidosAdeiasProtypoEggrafoDto selectedDto)
    {
        //hack istead of patterns etc :(
        EidosAdeiasProtypoEggrafoDto matchingItem = Model.ProtypaEggrafa.FirstOrDefault(c => c.Id == selectedDto.Id);
        await EidosAdeiasHttpService.DeleteEggrafo(selectedDto);
        // Guid.Empty and a null MimeType mark that the row has no stored file.
        matchingItem.DmsId = Guid.Empty;
        matchingItem.MimeType = null;
        StateHasChanged();
    }
}
