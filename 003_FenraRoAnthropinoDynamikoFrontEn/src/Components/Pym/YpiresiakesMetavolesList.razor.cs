/*
 * Lists one employee's service changes and lets the user edit the employee's draw systems.
 * Initialization adds a filter on the employee's Id, then loads the change kinds as pairs and the
 * change origins. LoadSubset fills Subset with the full subset for the current SubsetRequest. The
 * draw systems go to the view as a list of keys through SelectedSistimata, and OnSistimataChanged
 * turns the chosen keys back into one flags value.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Enums;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Pym;

/// <summary>
/// The service changes of one employee, loaded through the changes service filtered by the
/// employee, with the filters beside it and the employee's draw systems (a flags value) that the
/// parent keeps on the employee.
/// </summary>
public partial class YpiresiakesMetavolesList
{
    [Parameter] public int ErgazomenosId { get; set; }
    [Parameter] public List<ErgazomenosEggrafoListDto> Eggrafa { get; set; }
    [Parameter] public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChange { get; set; }
    [Parameter] public SistimataAntlisisPym SistimataAntlisisPym { get; set; }
    [Parameter] public EventCallback<SistimataAntlisisPym> SistimataAntlisisPymChanged { get; set; }

    [Inject] private YpiresiaskesMetavolesHttpService YpiresiaskesMetavolesHttpService { get; set; }
    [Inject] private PairsProsopikoHttpService PairsHttpService { get; set; }

    public List<Pair<int, string>> EidiMetavolis { get; set; }
    public List<ProelefsiMetavolisDto> ProelefseisMetavolis { get; set; }
    public List<Pair<int, string>> SistimataAntlisisPairs { get; set; } = EnumHelper.GetDescriptionsList<SistimataAntlisisPym>();

    /// <summary>
    /// The flags set in SistimataAntlisisPym, one key each.
    /// </summary>
    public List<int> SelectedSistimata => SistimataAntlisisPairs
        .Where(p => SistimataAntlisisPym.HasFlag((SistimataAntlisisPym)p.Key))
        .Select(p => p.Key)
        .ToList();

    protected override async Task OnInitializedAsync()
    {
        // The filter value is the Id as text, matched on the ErgazomenosId property of each
        // change.
        InitialFilters.Add(new PropertyFilter(nameof(YpiresiakiMetavoliDto.ErgazomenosId), ErgazomenosId.ToString()));
        EidiMetavolis = await PairsHttpService.GetEnumPairs(nameof(EidosMetavolis));
        ProelefseisMetavolis = await YpiresiaskesMetavolesHttpService.GetProelefseisMetavolis(new SubsetRequest(999));
    }

    public override async Task LoadSubset()
    {
        Subset = await YpiresiaskesMetavolesHttpService.GetFullSubset(SubsetRequest);
    }

    private async Task OnSistimataChanged(List<int> keys)
    {
        // Summing rebuilds the flags value when the keys are distinct single bits: keys 1 and 4
        // give 5, which HasFlag splits back into 1 and 4. A null list gives 0, meaning no systems.
        SistimataAntlisisPym = (SistimataAntlisisPym)(keys ?? new()).Sum();
        // The new value is passed to the parent, since a parent re-render overwrites this
        // parameter.
        await SistimataAntlisisPymChanged.InvokeAsync(SistimataAntlisisPym);
    }
}
