/*
 * Keeps, for a Blazor form component, each employee's chosen shifts per day of one week and the
 * shifts each employee may pick on each day. On initialization it fills two dictionaries keyed by
 * employee id and then by date. One holds chosen shift ids, taken from the existing shift cells.
 * The other holds available shifts, taken from the schedule shifts that contain the day. An extra
 * entry under MazikiDummyErgazomenosId gets the same per-day lists with nothing chosen.
 * OnSelectedVardiesChanged stores a new choice, recomputes that day's available list under the
 * schedule's daily rules and notifies the parent, while a changed employee set flags a full
 * rebuild after the next render.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.Utilities.Logic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Vardiologio;

[Layout(typeof(LayoutChooser))]
public partial class AnathesiApoListaForm
{
    /// <summary>
    /// Used as an extra key in both per-employee dictionaries, next to the real employee ids, so
    /// that entry gets its own per-day lists.
    /// </summary>
    public const int MazikiDummyErgazomenosId = -1;
    public List<Pair<int, string>> AnathesiModePairs { get; set; } = null!;

    private List<ErgazomenosForVardiesDto> _selectedErgazomenoi = new List<ErgazomenosForVardiesDto>();
    [Parameter] public List<ErgazomenosForVardiesDto> SelectedErgazomenoi
    {
        get => _selectedErgazomenoi;
        set
        {
            // Flags a change when either list holds an Id the other lacks, comparing by Id only.
            // For example, old {1,2} and new {2,3} gives true, while old {1,2} and new {2,1}, or
            // new objects with the same ids, give false.
            SelectedErgazomenoiChanged = _selectedErgazomenoi.ExceptBy(value.Select(v => v.Id), c => c.Id)
                .Any() || value.ExceptBy(_selectedErgazomenoi.Select(v => v.Id), c => c.Id).Any();
            _selectedErgazomenoi = value;
        }
    }
    private bool SelectedErgazomenoiChanged { get; set; }
    [Parameter] public Evdomada Evdomada { get; set; } = null!;
    [Parameter] public OrarioDetailDto Orario { get; set; } = null!;
    [Parameter] public List<KeliVardiasVm> KeliVardiasVms { get; set; } = null!;
    [Parameter] public VardiologioStateService VardiologioStateService { get; set; } = null!;
    [Parameter] public Dictionary<DateTime, HashSet<int>> BlockedErgazomenosIds { get; set; } = null!;
    [Parameter] public EventCallback<AnathesiSeVardiaApoListaEventArgs> OnVardiesErgazomenouImerasChanged { get; set; }
    [Parameter] public EventCallback<int> OnSelectedErgazomenosChanged { get; set; }
    /// <summary>
    /// Shifts offered per employee id and day, derived from the chosen ids by
    /// _BuildAvailableVardiesGiaErgazomenoKaiImera.
    /// </summary>
    public Dictionary<int, Dictionary<DateTime, List<OrarioVardiaDto>>> AvailableVardiesForSelectionAnaErgazomenoKaiImera { get; set; } = new();
    public int AnathesiApoListaModeInt { get; set; }
    /// <summary>
    /// Chosen shift ids per employee id and day, the source from which the available lists are
    /// derived.
    /// </summary>
    public Dictionary<int, Dictionary<DateTime, List<int>>> VardiesIdsSelectedAnaErgazomenoKaiImera { get; set; } = new();
    public int SelectedErgazomenosIndex { get; set; }

    protected override void OnInitialized()
    {
        AnathesiModePairs = EnumHelper.GetDescriptionsList<AnathesiApoListaMode>();
        // Must run before the build below, which walks the selection dictionary filled here and
        // narrows the initial all-day lists to what the existing choices allow.
        _InitializeDictionaries();
        _BuildAbailableVardiesForSelectionLists();
    }

    protected override void OnAfterRender(bool firstRender)
    {
        // The first render is skipped because OnInitialized has already built the lists; later
        // renders rebuild only when the setter saw a different employee set.
        if (SelectedErgazomenoiChanged && !firstRender)
        {
            _BuildAbailableVardiesForSelectionLists();
        }
    }

    private void _InitializeDictionaries()
    {
        // Both dictionaries are replaced rather than cleared, so any earlier choices are
        // discarded.
        VardiesIdsSelectedAnaErgazomenoKaiImera =
            new Dictionary<int, Dictionary<DateTime, List<int>>>();
        AvailableVardiesForSelectionAnaErgazomenoKaiImera =
            new Dictionary<int, Dictionary<DateTime, List<OrarioVardiaDto>>>();

        foreach (var ergazomenos in VardiologioStateService.ErgazomenoiSubsetDictionary.Select(v => v.Value).ToList())
        {
            VardiesIdsSelectedAnaErgazomenoKaiImera.Add(ergazomenos.Id,
                new Dictionary<DateTime, List<int>>());
            AvailableVardiesForSelectionAnaErgazomenoKaiImera.Add(ergazomenos.Id,
                new Dictionary<DateTime, List<OrarioVardiaDto>>());

            // Each day starts with no choice and with every schedule shift that contains that day.
            foreach (var imera in Evdomada)
            {
                VardiesIdsSelectedAnaErgazomenoKaiImera[ergazomenos.Id].Add(imera, new List<int>());
                var vardies =
                    Orario.Vardies.Where(ov => ov.Contains(imera))
                        .ToList();
                AvailableVardiesForSelectionAnaErgazomenoKaiImera[ergazomenos.Id].Add(imera, vardies.ToList());
            }

            // Cells that include this employee and name a schedule shift add that shift id under
            // the cell's start date. Two such cells with the same shift on one day add the id
            // twice.
            foreach (var keliVardiasVm in KeliVardiasVms)
            {
                if (keliVardiasVm.Dto.Ergazomenoi.Any(e => e.Id == ergazomenos.Id))
                {
                    if (keliVardiasVm.Dto.OrarioVardiaId.HasValue)
                    {
                        // The date must be one of the week's days keyed above, otherwise the
                        // indexer throws KeyNotFoundException.
                        VardiesIdsSelectedAnaErgazomenoKaiImera[ergazomenos.Id][keliVardiasVm.Dto.Apo.Date].Add(keliVardiasVm.Dto.OrarioVardiaId.Value);
                    }
                }
            }

        }
        // The extra entry gets the same all-day shift lists as a real employee but never any
        // choices from existing cells.
        VardiesIdsSelectedAnaErgazomenoKaiImera.Add(MazikiDummyErgazomenosId, new Dictionary<DateTime, List<int>>());
        AvailableVardiesForSelectionAnaErgazomenoKaiImera.Add(MazikiDummyErgazomenosId, new Dictionary<DateTime, List<OrarioVardiaDto>>());
        foreach (var imera in Evdomada)
        {
            VardiesIdsSelectedAnaErgazomenoKaiImera[MazikiDummyErgazomenosId].Add(imera, new List<int>());
            var vardies =
                Orario.Vardies.Where(ov => ov.Contains(imera))
                    .ToList();
            AvailableVardiesForSelectionAnaErgazomenoKaiImera[MazikiDummyErgazomenosId].Add(imera, vardies.ToList());
        }
    }

    private void _BuildAbailableVardiesForSelectionLists()
    {
        // Recomputes the available list of every employee and day from its current choices, the
        // extra entry included.
        foreach (var ergazomenosKey in VardiesIdsSelectedAnaErgazomenoKaiImera)
        {
            foreach (var imeraKeyValue in ergazomenosKey.Value)
            {
                _BuildAvailableVardiesGiaErgazomenoKaiImera(ergazomenosKey.Key, imeraKeyValue.Key, imeraKeyValue.Value);
            }
        }
    }

    private void _BuildAvailableVardiesGiaErgazomenoKaiImera(int ergazomenosId, DateTime imera,
        List<int> vardiesIdsErgazomenouImeras)
    {
        // Chosen shifts are looked up by id across all schedule shifts, without checking that they
        // contain the day.
        var selectedVardies =
            Orario.Vardies.Where(v => vardiesIdsErgazomenouImeras.Contains(v.Id)).ToList();

        var availableVardies = Orario.Vardies.Where(ov => ov.Contains(imera))
            .ToList();
        // An employee id not seen before gets empty lists for every day of the week before this
        // day is filled in.
        if (!AvailableVardiesForSelectionAnaErgazomenoKaiImera.ContainsKey(ergazomenosId))
        {
            AvailableVardiesForSelectionAnaErgazomenoKaiImera.Add(ergazomenosId, new Dictionary<DateTime, List<OrarioVardiaDto>>());

            foreach (var d in Evdomada)
            {
                AvailableVardiesForSelectionAnaErgazomenoKaiImera[ergazomenosId].Add(d, new List<OrarioVardiaDto>());
            }
        }

        // With several shifts per day allowed, the list keeps the chosen shifts and adds others
        // that still fit the daily hour cap.
        if (Orario.EpitrepetaiParapanwApoMiaAnathesiVardiasImerisios)
        {
            var finalAvailableVardiesList = selectedVardies.Any()
                ? new List<OrarioVardiaDto>(selectedVardies)
                : new List<OrarioVardiaDto>(availableVardies);
            var sumLeptonSelectedVardion = selectedVardies.Any() ? selectedVardies.Sum(v => v.Lepta) : 0;

            if (Orario.MaxOresErgasiasImerisios.HasValue)
            {
                // A shift fits when chosen minutes plus its own, in hours, stay at or under the
                // cap and it isn't already chosen. For example, with a cap of 8 and 300 minutes (5
                // h) chosen, a 180-minute shift gives 8 and is offered, while a 240-minute shift
                // gives 9 and is not.
                var parapanwVardiesId = availableVardies.Where(v =>
                    GetLeptaSeOres(sumLeptonSelectedVardion) + GetLeptaSeOres(v.Lepta) <=
                    Orario.MaxOresErgasiasImerisios &&
                    !vardiesIdsErgazomenouImeras.Contains(v.Id)).ToList();

                // Candidates are added only once something is chosen; with nothing chosen, the
                // list stays at every shift of the day, whatever its length.
                if (parapanwVardiesId.Any() && selectedVardies.Any())
                {
                    finalAvailableVardiesList.AddRange(parapanwVardiesId);
                }

                AvailableVardiesForSelectionAnaErgazomenoKaiImera[ergazomenosId][imera] =
                    new List<OrarioVardiaDto>(finalAvailableVardiesList);
            }
            else
            {
                // With no cap, every shift of the day stays on offer, chosen or not.
                AvailableVardiesForSelectionAnaErgazomenoKaiImera[ergazomenosId][imera] =
                    new List<OrarioVardiaDto>(availableVardies);
            }
        }
        else
        {
            // With one shift per day, any choice shrinks the list to the chosen shifts so no
            // second one can be picked, and clearing the choice brings back all shifts of the day.
            var finalAvailableVardiesList = selectedVardies is { Count: > 0 }
                ? selectedVardies
                : Orario.Vardies.Where(ov => ov.Contains(imera)).ToList();
            
            AvailableVardiesForSelectionAnaErgazomenoKaiImera[ergazomenosId][imera] =
                new List<OrarioVardiaDto>(finalAvailableVardiesList);
        }
    }

    private List<OrarioVardiaDto> GetAvailableVardiesErgazomenouGiaImera(int ergazomenosId, DateTime imera)
    {
        // Returns the stored list itself, not a copy, so changing it changes the dictionary; a
        // missing employee or day gives a fresh empty list that is stored nowhere.
        if(AvailableVardiesForSelectionAnaErgazomenoKaiImera.TryGetValue(ergazomenosId, out var availableVardiesDictionary) && availableVardiesDictionary.TryGetValue(imera, out var availableVardies))
        {
            return availableVardies;
        }

        return new List<OrarioVardiaDto>();
    }

    private List<int> GetVardiesIdsSelectedErgazomenouGiaImera(int ergazomenosId, DateTime imera)
    {
        // Same lookup for chosen ids, with the same shared-instance and empty-list behaviour.
        if(VardiesIdsSelectedAnaErgazomenoKaiImera.TryGetValue(ergazomenosId, out var selectedVardiesDictionary) && selectedVardiesDictionary.TryGetValue(imera, out var selectedVardies))
        {
            return selectedVardies;
        }
        
        return new List<int>();
    }

    private async Task OnSelectedVardiesChanged(int ergazomenosId, DateTime imera, List<int> vardiesIds)
    {
        // Stores a copy so later changes to the caller's list don't alter the stored choice. The
        // employee id must already be a key, while a missing day key is created.
        VardiesIdsSelectedAnaErgazomenoKaiImera[ergazomenosId][imera] = new List<int>(vardiesIds);
        // Only this employee's day is recomputed, and this happens before the parent hears of the
        // change.
        _BuildAvailableVardiesGiaErgazomenoKaiImera(ergazomenosId, imera, vardiesIds);

        // The event carries the caller's list, not the stored copy.
        var eventArgs = new AnathesiSeVardiaApoListaEventArgs()
        {
            VardiesIds = vardiesIds,
            Imera = imera,
            ErgazomenosId = ergazomenosId
        };

        // Without a bound handler the change stays local to this component.
        if (OnVardiesErgazomenouImerasChanged.HasDelegate)
        {
            await OnVardiesErgazomenouImerasChanged.InvokeAsync(eventArgs);
        }
    }

    private decimal GetLeptaSeOres(int sumLeptonSelectedVardion)
    {
        // Decimal division keeps fractions: 90 minutes gives 1.5 hours, where integer division
        // would give 1.
        return Decimal.Divide(sumLeptonSelectedVardion, new decimal(60));
    }

    private async Task OnChangeErgazomenosClicked(int pace)
    {
        // Passes the value unchanged to the parent; nothing here changes SelectedErgazomenosIndex,
        // and nothing happens without a handler.
        if (OnSelectedErgazomenosChanged.HasDelegate)
        {
            await OnSelectedErgazomenosChanged.InvokeAsync(pace);
        }
    }
}
