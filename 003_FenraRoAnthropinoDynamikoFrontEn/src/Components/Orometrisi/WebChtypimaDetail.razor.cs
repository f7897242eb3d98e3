/*
 * Shows the signed-in user's entries for the day and lets them add a new one from the browser at
 * /webchtypimata. On start it reads the user's ErgazomenosId from the app state service and
 * fetches that user's list through OrometrisiHttpService. The first entry is kept as
 * TeleftaioChtypima, and its EidosEggrafisOras decides which entry types are offered next.
 * ExecuteChtypima sends a new entry and then reloads, so the list and the offered types move
 * forward after each click.
 */
using System.Collections.ObjectModel;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orometrisi;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/webchtypimata")]
public partial class WebChtypimaDetail : ComponentBase
{
    [Inject] private IProsopikoAppStateService _appStateService { get; set; }
    [Inject] private OrometrisiHttpService _orometrisiHttpService { get; set; }
    [Inject] private NavigationManager _navManager { get; set; }
    

    public TermatikoEggrafiListDto TeleftaioChtypima { get; set; }
    public string ErgazomenosError { get; set; }
    
    public bool IsLoadingChtypimata { get; set; }
    public ObservableCollection<TermatikoEggrafiListDto> ChtypimataErgazomenouImeras { get; set; } = new();
    public List<EidosEggrafisOras> DiathesimaEidiChtypimaton { get; set; } = new();
    
    /// <summary>
    /// True only when the injected state service also implements
    /// IAppStateService&lt;FrontEndOptions&gt; and its UserLayout is KioskLayout. Any other
    /// implementation gives false.
    /// </summary>
    public bool IsKioskMode => _appStateService is IAppStateService<FrontEndOptions> appState 
                               && appState.UserLayout == UserLayout.KioskLayout;

    protected override async Task OnInitializedAsync()
    {
        // Without an ErgazomenosId, only the error text is set and nothing is loaded. The later
        // .Value reads in the loader and in ExecuteChtypima rely on this guard.
        if (_appStateService.User.ErgazomenosId is null)
        {
            ErgazomenosError = "Ο Εργαζόμενος δεν έχει συσχετισμένο ErgazomenosId";
            return;
        }
        
        await LoadChtypimataErgzomenouImeras();
    }

    private async Task LoadChtypimataErgzomenouImeras()
    {
        // The flag is raised before the await so the markup can show a loading state while the
        // request runs.
        IsLoadingChtypimata = true;
        var request = new ChtypimataErgazomenouImerasRequest(_appStateService.User.ErgazomenosId.Value);
        var result = await _orometrisiHttpService.GetChtypimataErgazomenouImeras(request);
        
        // A null result leaves the previous list, last entry and offered types unchanged.
        if (result is not null)
        {
            ChtypimataErgazomenouImeras = new ObservableCollection<TermatikoEggrafiListDto>(result);
            // The first element of the result is treated as the latest entry. An empty list gives
            // null here.
            TeleftaioChtypima = result.FirstOrDefault();
            // The null-conditional passes a null type into the extension when there is no entry,
            // so a day with no entries still gets its own set of offered types.
            DiathesimaEidiChtypimaton = (TeleftaioChtypima?.EidosEggrafisOras).GetAvailableEidiChtypimatonByEidosTeleftaiou();
        }

        IsLoadingChtypimata = false;
    }

    private async Task ExecuteChtypima(EidosEggrafisOras eidosChtypimatos)
    {
        // The entry time is the local clock at the moment of the click. No time is taken from the
        // server list.
        var request = new CreateWebChtypimaRequest()
        {
            ErgazomenosId = _appStateService.User.ErgazomenosId.Value,
            Ora = DateTime.Now,
            EidosEggrafisOras = eidosChtypimatos
        };

        await _orometrisiHttpService.CreateWebChtypima(request);
        // The reload makes the new entry appear and recomputes the offered types from it.
        await LoadChtypimataErgzomenouImeras();
    }

    private string GetEidosChtypimatosButtonColor(EidosEggrafisOras eidosChtypimatos)
    {
        // Maps each entry type to a button color name. Any unlisted value falls back to
        // "secondary".
        return eidosChtypimatos switch
        {
            EidosEggrafisOras.Proselefsi => "success",
            EidosEggrafisOras.Apochorisi => "danger",
            EidosEggrafisOras.Sygxrono => "primary",
            EidosEggrafisOras.EksypiretisisPelati => "primary",
            EidosEggrafisOras.HmateleisPelati => "warning",
            EidosEggrafisOras.Diakopi => "warning",
            _ => "secondary"
        };
    }

    private string GetEidosChtypimatosButtonIcon(EidosEggrafisOras eidosChtypimatos)
    {
        // Maps each entry type to a Font Awesome icon class. Any unlisted value gets the question
        // icon.
        return eidosChtypimatos switch
        {
            EidosEggrafisOras.Proselefsi => "fas fa-sign-in-alt",
            EidosEggrafisOras.Apochorisi => "fas fa-sign-out-alt",
            EidosEggrafisOras.Sygxrono => "fas fa-bell",
            EidosEggrafisOras.EksypiretisisPelati => "fas fa-store-alt",
            EidosEggrafisOras.HmateleisPelati => "fas fa-store-alt-slash",
            EidosEggrafisOras.Diakopi => "fas fa-bell-slash",
            _ => "fas fa-question"
        };
    }

    private void NavigateHome()
    {
        // Goes to the app root without a full page reload and adds a history entry.
        _navManager.NavigateTo("/", forceLoad: false, replace: false);
    }
}
