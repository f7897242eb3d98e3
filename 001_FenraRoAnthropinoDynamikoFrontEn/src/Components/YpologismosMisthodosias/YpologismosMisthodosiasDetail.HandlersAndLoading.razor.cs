/*
 * Handles the events and data loading of a payroll calculation detail component. It keeps the
 * model's payroll type, month dates and filter strings in step with the selectors, and starts a
 * bulk calculation through the SignalR service. Progress events then update the view until
 * completion reloads the model. It also turns the employee list's filters into a form post for
 * reports, and loads the lookup lists together. registerToSignalR and DisposeAsync both build the
 * group name from Model.Id, so the group joined is the one left only if Model.Id is unchanged
 * between them.
 */
using System.Diagnostics.CodeAnalysis;

using System.Linq.Expressions;

using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Extensions;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Helpers;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;

public partial class YpologismosMisthodosiasDetail : ComponentBase, IAsyncDisposable
{
    private void OnEidosMisthodosiasChanged()
    {
        // First throws when no loaded payroll type has this id, so the selected type must be one
        // that survived the filtering in _InitializeLists.
        var eidosMisthodosias = EidiMisthodosiasList.Data.First(x => x.Id == Model.EidosMisthodosiasId);
        IsPliromiAnadromikonEnabled = eidosMisthodosias.EpitrepetePliromiAnadromikon;
        // There are three outcomes. A type that disallows retroactive payment disables the option
        // and clears it. A type that is itself retroactive disables the option but forces it on.
        // Any other type enables it and keeps the user's choice.
        if (!IsPliromiAnadromikonEnabled)
        {
            Model.PliromiAnadromikon = false;
        }
        else if (eidosMisthodosias.EinaiAnadromiko)
        {
            IsPliromiAnadromikonEnabled = false;
            Model.PliromiAnadromikon = true;
        }

        StateHasChanged();
    }

    public void OnImerominiaPouPaeiApdChanged()
    {
        // Replaces the chosen date with its FirstDayOfMonth result, so later logic sees a month
        // value; a cleared date stays null.
        if (Model.ImerominiaPouPaeiApd.HasValue)
            Model.ImerominiaPouPaeiApd = Model.ImerominiaPouPaeiApd.Value.FirstDayOfMonth();
    }

    public void OnImerominiaEkatharisisFmyChanged()
    {
        // Same month normalisation as above, applied to the FMY clearance date.
        if (Model.ImerominiaEkatharisisFmy.HasValue)
            Model.ImerominiaEkatharisisFmy = Model.ImerominiaEkatharisisFmy.Value.FirstDayOfMonth();
    }

    private void _InitializeFilters()
    {
        // Each stored filter string on the model is parsed into an id list for its selector.
        // CreateStringApoListFiltronYpologismou in OnOrganogrammaFilterChanged writes the two
        // organogramma lists back the other way.
        SelectedEidiApascholisis = Model.EidosApasxolisis.ExtractListApoFiltroYpologismou<int>();
        SelectedEidiErgazomenou = Model.EidosErgazomenou.ExtractListApoFiltroYpologismou<int>();
        SelectedEidiSymvasis = Model.EidosSymvasis.ExtractListApoFiltroYpologismou<int>();
        SelectedOmadesMisthodosias = Model.OmadesMisthodosias.ExtractListApoFiltroYpologismou<int>();
        OrganogrammaFilters.OrganogrammaIds = Model.Organogramma.ExtractListApoFiltroYpologismou<int>();
        OrganogrammaFilters.MonadesIds = Model.Monada.ExtractListApoFiltroYpologismou<int>();
        OrganogrammaFilters.MeYpagomenesMonades = true;

        // Set only after every list is assigned; until then OnOrganogrammaFilterChanged ignores
        // all filter events.
        IsFiltersInitialized = true;
    }
    public async Task OnOrganogrammaFilterChanged(PropertyFilter propertyFilter)
    {
        if (IsFiltersInitialized)
        {
            // Only these two property names are written back to the model; any other name changes
            // nothing but still re-renders.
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
        // Filters are applied one at a time in the given order, and each one triggers its own
        // re-render.
        foreach (var filter in propertyFilters)
        {
            await OnOrganogrammaFilterChanged(filter);
        }
    }

    private async Task OnYpologismosClicked(bool calcAll = true)
    {
        await OnYpologismosStarted(calcAll);

        StateHasChanged();
    }

    private async Task OnYpologismosStarted(bool calcAll = true)
    {
        // The state and IsYpologismeno are set locally before the service call, so the view shows
        // the removed-from-calculation state at once.
        Model.Katastasi = KatastasiYpologismouMisthodosias.ApomakrismenoYpologismou;
        IsYpologismeno = true;

        var request = new YpologismosMisthodosiasRequestDto()
        {
            YpologismosMisthodosiasId = Model.Id,
            MonoMiYpologismenous = !calcAll
        };
        await MisthodosiaSignalrService.StartMazikoYpologismoMisthodosiasAsync(request);

        // A placeholder progress entry for this calculation, not completed; progress events
        // replace it with server data.
        YpologismosProgress = new YpologismosProgressDto
        {
            YpologismosId = Model.Id,
            YpologismosCompleted = false
        };

        StateHasChanged();
    }

    private async void OnYpologismosProgressed(object? sender, YpologismosProgressDto e)
    {
        YpologismosProgress = e;
        Console.WriteLine($"OnYpologismosProgressed {e?.YpologismosId}");
        // On completion the model is fetched again by YpologismosMisthodosiasId to pick up the
        // server's final state, and progress is cleared so the progress display ends.
        if (YpologismosProgress.YpologismosCompleted)
        {
            Model = await YpologismosMisthodosiasHttpService.GetYpologismosMisthodosiasById(YpologismosMisthodosiasId!.Value);
            YpologismosProgress = null;
        }

        StateHasChanged();
    }

    private async Task GetListReport(ReportMenuItem reportItem)
    {
        // Menu items that have sub-sections only group other items, and without the employee list
        // there are no filters to send, so both cases return without posting.
        if (reportItem.SubSectionList != null)
            return;

        if (ErgazomenoiListComponent is null)
            return;

        var filters = new Dictionary<string, object>();
        // Items that are not POST requests do nothing here.
        if (reportItem.IsPostRequest)
        {
            foreach (var filter in ErgazomenoiListComponent.SubsetRequest.Filters)
            {
                if (filter.Filter is null)
                    continue;

                // Some list property names are renamed to the form field names the report page
                // receives.
                switch (filter.PropertyName)
                {
                    case "organogrammaIds":
                        UIUtils.AddSubSetFilterListValuesToFormRequest<int>(filter.Filter, "organogrammaIds", filters);
                        break;
                    case "monadesIds":
                        UIUtils.AddSubSetFilterListValuesToFormRequest<int>(filter.Filter, "monadesIds", filters);
                        break;
                    case "ergazomenoiIds":
                        UIUtils.AddSubSetFilterListValuesToFormRequest<int>(filter.Filter, "ergazomenoiIds", filters);
                        break;
                    case nameof(YpologismosMisthodosiasErgazomenosListDto.OmadaYpologismouMisthodosiasId):
                        UIUtils.AddSubSetFilterListValuesToFormRequest<int>(filter.Filter, "OmadesMisthodosiasIds", filters);
                        break;
                    case nameof(YpologismosMisthodosiasErgazomenosListDto.EidosSymvasis):
                        UIUtils.AddSubSetFilterListValuesToFormRequest<int>(filter.Filter, "EidiSymvasisIds", filters);
                        break;
                    case nameof(YpologismosMisthodosiasErgazomenosListDto.YpologismosMisthodosiasId):
                        // The stored filter value is ignored; the report is always limited to this
                        // component's calculation id.
                        var values = FilterHelper.EnumerableToPropertyFilterValue(new List<int> { YpologismosMisthodosiasId!.Value }, false);
                        UIUtils.AddSubSetFilterListValuesToFormRequest<int>(values, "YpologismosMisthodosiasIds", filters);
                        break;

                    default:
                        // Dictionary.Add throws if two filters share a property name.
                        filters.Add(filter.PropertyName, filter.Filter);
                        break;
                }
            }

            // A Guid gives each generated form its own id, then the page, filters and new-tab flag
            // are passed to the JavaScript helper.
            await _jSRuntime.InvokeVoidAsync("taldevelBlazor.createFormAndPost", $"ypolMisthFiltersForm-{Guid.NewGuid()}", reportItem.Page, filters, reportItem.PostInNewTab);

            StateHasChanged();
        }
    }

    private async Task OnYpologismosErgazomenouModalClosed()
    {
        // Totals are reloaded because calculating a single employee in the modal may change them.
        await LoadSynolaYpologismou();
        StateHasChanged();
    }

    private void AutoFillPerigrafi()
    {
        // Example: with contract types A and B selected, Minas 3 and Etos 2024, the result is
        // "Μισθοδοσία A, B", the month name for March in the current culture, then "2024".
        Model.Perigrafi = "Μισθοδοσία";
        if (!String.IsNullOrEmpty(Model.EidosSymvasis))
        {
            // Only the emptiness test reads the model string; the names come from
            // SelectedEidiSymvasis.
            var eidosEpapaggelmatosNames = EidiSymvasis!
                .Where(es => SelectedEidiSymvasis.Contains(es.Id))
                .Select(es => es.Perigrafi)
                .ToList();
            Model.Perigrafi += " " + String.Join(", ", eidosEpapaggelmatosNames);
        }

        if (Model.Minas.HasValue)
        {
            // The year only carries the month for formatting; Minas outside 1 to 12 makes the
            // DateTime constructor throw.
            var mena = new DateTime(2022, Model.Minas.Value, 1);
            Model.Perigrafi += " " + mena.ToString("MMMM");
        }

        // Zero is treated as no year chosen.
        if (Model.Etos != 0)
        {
            Model.Perigrafi += " " + Model.Etos.ToString();
        }

        StateHasChanged();
    }

    private async Task LoadSynolaYpologismou()
    {
        Synola = await YpologismosMisthodosiasHttpService.GetSynolaYpologismenouMisthodosias(Model.Id);
    }
    private async Task _InitializeLists()
    {
        // The service calls start as each task is created, so these loads run alongside the
        // payroll type fetch below, and WhenAll awaits them afterwards.
        var loadTasks = new List<Task>
        {
                LoadList<Pair<int, string>>(lst => EidiApascholisis = lst, PairsHttpService.GetEnumPairs("EidosApascholisis")),
                LoadList<Pair<int, string>>(lst => EidiErgazomenou = lst, PairsHttpService.GetEnumPairs("EidosErgazomenou")),
                LoadList<EidosSymvasisBaseDto>(lst => EidiSymvasis = lst, PairsHttpService.GetEidiSymvasisBaseCached()),
                LoadList<Pair<int, string>>(lst => OmadesMisthodosias = lst, PairsHttpService.GetOmadesYpologismouMisthodosiasAsync(false)),
                LoadList<ErgazomenosEggrafoListDto>(lst => EggrafaYpologismouList = lst, LoadErgazomenoEggrafa())
        };

        // Requests a subset of length 100.
        EidiMisthodosiasList = await EidosMisthodosiasHttpService.GetListSubset(new SubsetRequest { Length = 100 });
        // Drops retroactive types that disallow retroactive payment, so
        // OnEidosMisthodosiasChanged's First can only find types it is meant to offer.
        EidiMisthodosiasList.Data = EidiMisthodosiasList.Data
            .Where(em => !em.EinaiAnadromiko || em.EpitrepetePliromiAnadromikon)
            .ToArray();

        await Task.WhenAll(loadTasks);
    }

    public static string KatastasiYpologismouMisthodosiasToColor(KatastasiYpologismouMisthodosias? katastasiYpologismouMisthodosias)
    {
        // A null state and any state not listed both give "info".
        if (katastasiYpologismouMisthodosias is null)
            return "info";

        return katastasiYpologismouMisthodosias.GetValueOrDefault() switch
        {
            KatastasiYpologismouMisthodosias.SeYpologismo => "primary",
            KatastasiYpologismouMisthodosias.ApomakrismenoYpologismou => "secondary",
            KatastasiYpologismouMisthodosias.Antigrafetai => "primary",
            KatastasiYpologismouMisthodosias.Apetyxe => "danger",
            KatastasiYpologismouMisthodosias.Oristikopoiimeni => "success",
            KatastasiYpologismouMisthodosias.Diagramizetai => "grey darken-1",
            _ => "info"
        };
    }

    private async Task LoadList<TListType>(Action<List<TListType>> onloaded, Task<List<TListType>> loadMethod)
    {
        // Awaits the load and then hands the result to the setter, so each list field is filled as
        // soon as its own load finishes.
        onloaded(await loadMethod);
    }

    private async Task registerToSignalR()
    {
        // The group name includes the calculation id, so only progress for this calculation is
        // received.
        await MisthodosiaSignalrService.JoinGroupAsync($"pub_ypologismosMithodosias_{Model.Id}");
        MisthodosiaSignalrService.OnYpologismosMisthodosiasProgressed += OnYpologismosProgressed;
    }

    public async ValueTask DisposeAsync()
    {
        // Mirrors registerToSignalR: leaves the same group and removes the handler, so progress
        // events stop reaching a disposed component.
        await MisthodosiaSignalrService.LeaveGroupAsync($"pub_ypologismosMithodosias_{Model.Id}");
        MisthodosiaSignalrService.OnYpologismosMisthodosiasProgressed -= OnYpologismosProgressed;
    }
}
