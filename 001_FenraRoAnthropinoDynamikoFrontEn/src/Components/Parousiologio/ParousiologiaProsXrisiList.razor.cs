/*
 * Code-behind for a list of the attendance-record links (SyndesiParousiologiouDto) that belong
 * either to a retroactive calculation (AnadromikoId) or to a payroll calculation
 * (YpologismosMisthodosiasId). The set parameter picks which service filters, loads, saves and
 * updates the rows. Users can link records automatically or from a chosen list, and both paths
 * post a ParousiologiaProsXrisiRequestDto and then rebind the grid. Inline editing turns a
 * record's flag value into a list of separate flags for the editor, then ORs the list back into
 * one value on update.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

using Telerik.Blazor.Components;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Parousiologio;

[Authorize]
[Layout(typeof(LayoutChooser))]
public partial class ParousiologiaProsXrisiList : BaseList<SyndesiParousiologiouDto>
{
    /// <summary>
    /// When set, it takes precedence over YpologismosMisthodosiasId for filtering, loading and
    /// updating, but not for saving links.
    /// </summary>
    [Parameter] public int? AnadromikoId { get; set; }
    /// <summary>
    /// Gates the retroactive branch of both save handlers; without it, those handlers only rebind
    /// the grid.
    /// </summary>
    [Parameter] public bool SaveSisxetisiMeAnadromiko { get; set; }
    [Parameter] public List<ParousiologioEidosDedomenon> DedomenaParousiologiouPouMporeiNaXrisimopoiiseiAnadromika { get; set; }
    [Parameter] public int? YpologismosMisthodosiasId { get; set; }
    [Inject] public YpologismosMisthodosiasHttpService YpologismosMisthodosiasHttpService { get; set; } = default!;
    [Inject] public AnadromikaHttpService AnadromikaHttpService { get; set; } = default!;
    [Inject] public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; } = default!;
    private List<Pair<int, string>> KatastasiParousiologiou { get; set; }
    private List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }
    private bool IsAddModalOpen { get; set; }
    public List<Pair<ParousiologioEidosDedomenon, string>> KatastasiParousiologiouEidosDedomenon { get; set; }
    /// <summary>
    /// Filled by the edit handler and read by the update handler, so an edit must come before its
    /// update.
    /// </summary>
    public List<ParousiologioEidosDedomenon> SelectedDedomenaParousiologiou { get; set; }

    /// <summary>
    /// Filters are added before loading so the first subset request is already scoped to one
    /// calculation. If AnadromikoId is null, the payroll id is used even when it is also null.
    /// </summary>
    protected override void OnInitialized()
    {
        if (AnadromikoId is not null)
            InitialFilters.Add(new PropertyFilter("AnadromikoId", AnadromikoId.ToString()));
        else
            InitialFilters.Add(new PropertyFilter("YpologismosMisthodosiasId", YpologismosMisthodosiasId.ToString()));
    }

    /// <summary>
    /// Lookup lists are loaded once per component instance; the contract types come from a cached
    /// call.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        KatastasiParousiologiou = EnumHelper.GetDescriptionsList<KatastasiParousiologio>();
        KatastasiParousiologiouEidosDedomenon = EnumHelper.GetDescriptionsListEnum<ParousiologioEidosDedomenon>();
        EidiSymvasis = await PairsMisthodosiaHttpService.GetEidiSymvasisBaseCached();
    }

    /// <summary>
    /// If neither id is set, Subset keeps its previous value and only a re-render happens.
    /// </summary>
    public override async Task LoadSubset()
    {
        if (AnadromikoId is not null)
            Subset = await AnadromikaHttpService.GetSubsetAnadromikaParousiologiaProsXrisi(SubsetRequest);
        else if (YpologismosMisthodosiasId is not null)
            Subset = await YpologismosMisthodosiasHttpService.GetSubsetMisthodosiaParousiologiaProsXrisi(SubsetRequest);
        StateHasChanged();
    }

    /// <summary>
    /// Automatic linking sends no record ids, only the AutomatiSysxetisi flag. The payroll id wins
    /// when both contexts are present.
    /// </summary>
    private async Task OnAutomatiProsthikiClicked()
    {
        if (YpologismosMisthodosiasId is not null)
        {
            var request = new ParousiologiaProsXrisiRequestDto
            {
                YpologismosMisthodosiasId = YpologismosMisthodosiasId,
                AutomatiSysxetisi = true
            };
            await YpologismosMisthodosiasHttpService.SaveParousiologiaProsXrisiSeMisthodosiesAsync(request);
        }
        else if (SaveSisxetisiMeAnadromiko)
        {
            var request = new ParousiologiaProsXrisiRequestDto
            {
                AnadromikoId = AnadromikoId,
                AutomatiSysxetisi = true
            };
            await AnadromikaHttpService.SaveParousiologiaProsXrisiSeAnadromikaAsync(request);
        }
        // Rebinding runs even when no branch matched, which triggers LoadSubset again.
        Grid.Rebind();
    }

    /// <summary>
    /// Sends only the Ids of the chosen records to whichever calculation is active, using the same
    /// precedence as automatic linking.
    /// </summary>
    private async Task OnParousiologiaSaveClicked(List<KatastasiParousiologiouListDto> parousiologia)
    {
        if (YpologismosMisthodosiasId is not null)
        {
            var request = new ParousiologiaProsXrisiRequestDto
            {
                YpologismosMisthodosiasId = YpologismosMisthodosiasId,
                ParousiologiaIds = parousiologia.Select(x => x.Id).ToList()
            };
            await YpologismosMisthodosiasHttpService.SaveParousiologiaProsXrisiSeMisthodosiesAsync(request);
        }
        else if (SaveSisxetisiMeAnadromiko)
        {
            var request = new ParousiologiaProsXrisiRequestDto
            {
                AnadromikoId = AnadromikoId,
                ParousiologiaIds = parousiologia.Select(x => x.Id).ToList()
            };
            await AnadromikaHttpService.SaveParousiologiaProsXrisiSeAnadromikaAsync(request);
        }

        // The modal is closed only after the awaited save returns; if the save throws, it stays
        // open.
        IsAddModalOpen = false;
        Grid.Rebind();
    }

    //Update Handlers
    private void OnEditYMParousiologioHandler(Telerik.Blazor.Components.GridCommandEventArgs args)
    {
        var parousiologio = (SyndesiParousiologiouDto)args.Item;
        // Splits the stored combined flags into separate values for the editor, for example a
        // value holding two flags yields a list of those two.
        SelectedDedomenaParousiologiou = GetSelectedDedomenaParousiologiou(parousiologio.DedomenaPouTheloumeNaXrisimopoithoun);
    }

    private async Task OnUpdateYMParousiologioHandler(GridCommandEventArgs args)
    {
        var updatedParousiologiou = (SyndesiParousiologiouDto)args.Item;
        // The value is cleared before the OR loop so deselected flags are dropped. For example,
        // selected flags 1 and 4 give 5, whatever the old value was.
        updatedParousiologiou.DedomenaPouTheloumeNaXrisimopoithoun = 0;
        foreach (var dedomenoPouTheloumeNaXrisimopoitheithoun in SelectedDedomenaParousiologiou)
            updatedParousiologiou.DedomenaPouTheloumeNaXrisimopoithoun |= dedomenoPouTheloumeNaXrisimopoitheithoun;

        try
        {
            if (YpologismosMisthodosiasId is not null)
            {
                // Builds a DTO specific to the calculation from the edited row, copying the row Id
                // and adding the parent id.
                var ymParousiologio = new YpologismosMisthodosiasParousiologioDto(updatedParousiologiou) { Id = updatedParousiologiou.Id, YpologismosMisthodosiasId = YpologismosMisthodosiasId.Value };
                await YpologismosMisthodosiasHttpService.UpdateYMParousiologioAsync(ymParousiologio);
            }
            else if (AnadromikoId is not null)
            {
                var anadromikoParousiologio = new AnadromikoParousiologioDto(updatedParousiologiou) { Id = updatedParousiologiou.Id, AnadromikoId = AnadromikoId.Value };
                await AnadromikaHttpService.UpdateAnadromikoParousiologioAsync(anadromikoParousiologio);
            }

            StateHasChanged();
        }
        catch
        {
            // On failure, resetting the grid state makes it reload rows from the server and
            // discard the unsaved local edit.
            await Grid.SetStateAsync(null);//Refresh grid to pull from SERVER
            StateHasChanged();
        }
        // The selection is cleared after both success and failure, so the next edit starts from
        // the row's stored value.
        SelectedDedomenaParousiologiou = [];
    }

    private List<ParousiologioEidosDedomenon> GetSelectedDedomenaParousiologiou(ParousiologioEidosDedomenon dedomenaPouTheloumeNaXrisimopoithoun)
    {
        var result = new List<ParousiologioEidosDedomenon>();
        // Tipota is skipped so it never appears as a selected item. The values come from the
        // description list, so only flags listed there can be returned.
        foreach (var dedomenoParousiologiou in KatastasiParousiologiouEidosDedomenon)
            if (dedomenaPouTheloumeNaXrisimopoithoun.HasFlag(dedomenoParousiologiou.Key) && dedomenoParousiologiou.Key != ParousiologioEidosDedomenon.Tipota)
                result.Add(dedomenoParousiologiou.Key);
        return result;
    }
}
