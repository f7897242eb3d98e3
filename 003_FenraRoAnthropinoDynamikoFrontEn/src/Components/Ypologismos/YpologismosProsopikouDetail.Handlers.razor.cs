/*
 * Handles the actions of the YpologismosProsopikouDetail view: saving, deleting, starting a
 * Ypologismos run and reacting to its progress. Model is the shared state, and most handlers
 * replace it with the copy the HTTP service returns, then call StateHasChanged to re-render. A run
 * is started through the SignalR service. Its progress comes back through an event that the
 * component subscribes to after joining a group keyed by Model.Id. DisposeAsync leaves that group
 * and unsubscribes.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Helpers;

using Microsoft.AspNetCore.Components;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

public partial class YpologismosProsopikouDetail : IAsyncDisposable
{
    /// <summary>
    /// The group name is built from Model.Id here and again in DisposeAsync, so Model.Id must be
    /// the same at both points or the group is never left.
    /// </summary>
    private async Task registerToSignalR()
    {
        await ProsopikoSignalrService.JoinGroupAsync($"pub_ypologismos_{Model.Id}");
        ProsopikoSignalrService.OnYpologismosProsopikouProgressed += OnYpologismosProgressed;
    }

    private async Task ReloadYpologismosData()
    {
        await InitializeComponent();
    }

    /// <summary>
    /// Does nothing while IdToDelete is null. After deleting, it clears IdToDelete so a repeated
    /// call does nothing, then navigates to the list.
    /// </summary>
    private async Task DeleteYpologismoProsopikou()
    {
        if (IdToDelete != null)
        {
            await YpologismosHttpService.DeleteYpologismosProsopikou((int)IdToDelete);
            IdToDelete = null;
            _navManager.NavigateTo("/ypologismosprosopikoulist", false, false);
        }
    }

    public void OnEggrafaYpologismouChanged(List<ErgazomenosEggrafoListDto> eggrafa)
    {
        EggrafaYpologismouList = eggrafa;
        StateHasChanged();
    }

    private async Task OnSaveClicked()
    {
        Model.MeYpagomenesMonades = OrganogrammaFilters.MeYpagomenesMonades;

        // An Id above zero means an existing record that is updated in place. Otherwise the
        // created record comes back with its new Id, which is stored and used to navigate to that
        // record's own address.
        if (Model.Id > 0)
            Model = await YpologismosHttpService.UpdateYpologismosProsopikou(Model);
        else
        {
            Model = await YpologismosHttpService.CreateYpologismosProsopikou(Model);

            YpologismosProsopikouId = Model.Id;

            _navManager.NavigateTo($"/ypologismosprosopikou/{Model.Id}", false, false);
        }
        StateHasChanged();
    }

    private async Task OnSaveReportsTextsClicked()
    {
        Model = await YpologismosHttpService.UpdateYpologismosProsopikouReportsTexts(Model);
    }

    private async Task OnYpologismosClicked()
    {
        await OnYpologismosStarted();
        StateHasChanged();
    }

    private async Task OnAnairesiErgazomenonClicked()
    {
        // InitializeComponent reloads the page data after the server call, and the two upper-bound
        // dates are then reset to ImerominiaYpologismou. ReloadErgazomenous is set to true only
        // around the StateHasChanged call.
        Model = await YpologismosHttpService.AnairesiErgazomenonYpologismou(Model.Id);
        await InitializeComponent();
        Model.EosImerominiaDiorismou = Model.ImerominiaYpologismou;
        Model.EosEnarksiSymvasis = Model.ImerominiaYpologismou;
        ReloadErgazomenous = true;
        ActiveTab = 0;
        StateHasChanged();
        ReloadErgazomenous = false;
    }

    public async Task OnOrganogrammaFilterChanged(PropertyFilter propertyFilter)
    {
        // Changes are ignored until IsFiltersInitialized, so filter setup does not overwrite
        // Model. Only organogrammaIds and monadesIds are copied into Model as strings; any other
        // property name only triggers a re-render.
        if (IsFiltersInitialized)
        {
            if (propertyFilter.PropertyName == "organogrammaIds")
                Model.Organogramma = OrganogrammaFilters.OrganogrammaIds.CreateStringApoListFiltronYpologismou();
            else if (propertyFilter.PropertyName == "monadesIds")
                Model.Monada = OrganogrammaFilters.MonadesIds.CreateStringApoListFiltronYpologismou();

            await Task.CompletedTask;
            StateHasChanged();
        }
    }

    public async Task OnOrganogrammaFiltersChanged(params PropertyFilter[] propertyFilters)
    {
        foreach (var filter in propertyFilters)
            await OnOrganogrammaFilterChanged(filter);
    }

    /// <summary>
    /// Model is marked SeYpologismo and tab 1 is selected before Model is sent to the SignalR
    /// service, so the view shows the running state.
    /// </summary>
    private async Task OnYpologismosStarted()
    {
        YpologismosProsopikouId = Model.Id;
        Model.Katastasi = KatastasiYpologismou.SeYpologismo;
        ActiveTab = 1;
        await ProsopikoSignalrService.StartMazikoYpologismoProsopikouAsync(Model);
    }

    /// <summary>
    /// Every progress update is stored. Model and the YpologismenoiErgazomenoi subset for
    /// SubsetRequest are fetched again only once YpologismosCompleted is true.
    /// </summary>
    private async void OnYpologismosProgressed(object sender, YpologismosProgressDto e)
    {
        YpologismosProgress = e;

        if (YpologismosProgress.YpologismosCompleted)
        {
            Model = await YpologismosHttpService.GetYpologismosProsopikouById(Model.Id);
            YpologismenoiErgazomenoi = await YpologismosHttpService.GetSubsetYpologismosProsopikouErgazomenos(SubsetRequest);
        }

        StateHasChanged();
    }

    private void OnEmfanisiAnenergonKladonChanged()
    {
        // When IsEmfanisiAnenergonKladonEnabled is true, all Kladoi are shown; otherwise only
        // those whose ImerominiaLixis is null are shown.
        if (Model.IsEmfanisiAnenergonKladonEnabled == true)
            FilteredKladoi = Kladoi.ToList();
        else
            FilteredKladoi = Kladoi.Where(k => k.ImerominiaLixis == null)
                                    .ToList();

        StateHasChanged();
    }

    private void OnEmfanisiAnenergonEidikotitonChanged()
    {
        // Filters Eidikotites on ImerominiaLixis in the same way, based on the same Model flag.
        if (Model.IsEmfanisiAnenergonKladonEnabled == true)
            FilteredEidikotites = Eidikotites.ToList();
        else
            FilteredEidikotites = Eidikotites.Where(k => k.ImerominiaLixis == null)
                                    .ToList();

        StateHasChanged();
    }

    public static string KatastasiYpologismouToColor(KatastasiYpologismou? katastasiYpologismou)
    {
        // A null state, or any value not listed, falls to "secondary".
        return katastasiYpologismou switch
        {
            KatastasiYpologismou.Neos => "primary",
            KatastasiYpologismou.SeYpologismo => "info",
            KatastasiYpologismou.Sfalma => "danger",
            KatastasiYpologismou.Oloklirothike => "success",
            _ => "secondary",
        };
    }

    public async ValueTask DisposeAsync()
    {
        await ProsopikoSignalrService.LeaveGroupAsync($"pub_ypologismos_{Model.Id}");
        ProsopikoSignalrService.OnYpologismosProsopikouProgressed -= OnYpologismosProgressed;
    }

    private void OnImerominiaYpologismouChanged()
    {
        // Keeps the filter date and both upper-bound dates in step with the chosen
        // ImerominiaYpologismou.
        OrganogrammaFilters.ImerominiaOrganogrammatos = Model.ImerominiaYpologismou;
        Model.EosImerominiaDiorismou = Model.ImerominiaYpologismou;
        Model.EosEnarksiSymvasis = Model.ImerominiaYpologismou;
    }

    private void OnSearchOlesTisApofaseisClicked()
    {
    }
}
