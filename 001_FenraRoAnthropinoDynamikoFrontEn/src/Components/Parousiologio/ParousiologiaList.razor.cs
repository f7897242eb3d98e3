/*
 * ParousiologiaList is a routed, authorized Blazor list page that shows
 * KatastasiParousiologiouListDto rows in the grid it inherits from BaseList. OnInitialized sets
 * the starting sort and filters for the active mode, and OnInitializedAsync then fills the
 * dropdown sources from enum descriptions and the cached EidiSymvasis. LoadSubset uses
 * GetSubsetParousiologiaProsXrisi when YpologismosMisthodosiasId is set; otherwise it uses the
 * GetListSubset endpoint, adding extra filters in IsAnadromikoMode. The copy action opens a modal,
 * and OnSaveAntigrafiClicked sends the selected Ids with the chosen year and month, then rebinds
 * the grid. DeleteRow acts only after IdToDelete has been set.
 */
using System.ComponentModel;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Parousiologio;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Parousiologia")]
public partial class ParousiologiaList : BaseList<KatastasiParousiologiouListDto>
{
    [Parameter]
    public bool IsAntigrafiMode { get; set; }

    [Parameter]
    public bool IsAnadromikoMode { get; set; }

    [Parameter]
    public int AnadromikoId { get; set; }

    [Parameter]
    public List<ParousiologioEidosDedomenon> DedomenaParousiologiouPouMporeiNaXrisimopoiiseiGiaAnadromika { get; set; }

    private IEnumerable<KatastasiParousiologiouListDto> SelectedParousiologia { get; set; } = new List<KatastasiParousiologiouListDto>();

    [Parameter]
    public int? YpologismosMisthodosiasId { get; set; }

    [Parameter]
    public EventCallback<List<KatastasiParousiologiouListDto>> OnApothikeusiParousiologionClicked { get; set; }

    private List<Pair<int, string>> KatastasiParousiologiou { get; set; }

    private List<Pair<int, string>> KatastaseisKleidomatosParousiologiou { get; set; }

    private List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }


    private List<Pair<bool, string>> DummyDropdown { get; set; } = new()
    {
        new Pair<bool, string>(true, "Ναι"),
        new Pair<bool, string>(false, "Όχι"),
    };

    [Inject]
    public ParousiologioHttpService ParousiologioHttpService { get; set; }

    [Inject]
    public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; }

    [Inject]
    public IMisthodosiaAppStateService _appStateSrv { get; set; }

    private int? IdToDelete { get; set; }

    /// <summary>
    /// Any one of the three parameters turns selection on; for example, YpologismosMisthodosiasId =
    /// 5 with both flags false still gives true.
    /// </summary>
    private bool IsSelectionMode => IsAntigrafiMode || YpologismosMisthodosiasId.HasValue || IsAnadromikoMode;

    private bool IsAntigrafiModalOpen { get; set; }

    private ParousiologiaList ParousiologioAntigrafiList;

    private DateTime SelectedEtos { get; set; } = DateTime.Now;

    private DateTime SelectedMinas { get; set; } = DateTime.Now;

    private List<Pair<ParousiologioEidosDedomenon, string>> KatastaseisParousiologiouEidosDedomenon { get; set; }

    /// <summary>
    /// A new list is built on each read; the main item opens the editor with id 0, and its sub-item
    /// opens the copy modal.
    /// </summary>
    private List<ActionMenuItem> Actions => new()
    {
        new ActionMenuItem
        {
            Section = "Δημιουργία",
            IconClass = "fas fa-plus",
            OnItemClicked = _ => NavigationManager.NavigateTo("/Parousiologia/0"),
            SubSectionList = new List<ActionMenuItem>
            {
                new ()
                {
                    Section = "Αντιγραφή Παρουσιολογίων",
                    IconClass = "fas fa-lock",
                    OnItemClicked = _ => OnAntigrafiClicked(),
                },
            },
        },
    };

    protected override void OnInitialized()
    {
        AutoFitFlag = true;

        InitialSorts.Add(new PropertySort("CreationTime", true));

        // In copy mode the grid starts with a Minas filter dated one month before now and an Etos
        // filter dated now, both as yyyy-MM-dd text.
        if (IsAntigrafiMode)
        {
            InitialFilters.Add(new PropertyFilter("Minas", DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd")));
            InitialFilters.Add(new PropertyFilter("Etos", DateTime.Now.ToString("yyyy-MM-dd")));
        }

        if (YpologismosMisthodosiasId.HasValue)
        {
            // HasValue was checked, so ToString gives the id's digits and not empty text.
            InitialFilters.Add(new PropertyFilter("YpologismosMisthodosiasId", YpologismosMisthodosiasId.ToString()));
        }
    }

    protected override async Task OnInitializedAsync()
    {
        KatastasiParousiologiou = EnumHelper.GetDescriptionsList<KatastasiParousiologio>();
        KatastaseisKleidomatosParousiologiou = EnumHelper.GetDescriptionsList<KatastasiKleidomatosParousiologiou>();
        KatastaseisParousiologiouEidosDedomenon = EnumHelper.GetDescriptionsListEnum<ParousiologioEidosDedomenon>(new List<ParousiologioEidosDedomenon>
        {
            ParousiologioEidosDedomenon.ProsXrisi,
        });
        EidiSymvasis = await PairsMisthodosiaHttpService.GetEidiSymvasisBaseCached();
    }

    public override async Task LoadSubset()
    {
        if (YpologismosMisthodosiasId.HasValue)
        {
            Subset = await ParousiologioHttpService.GetSubsetParousiologiaProsXrisi(SubsetRequest);
        }
        else
        {
            if (IsAnadromikoMode)
            {
                // These filters are applied on every LoadSubset call in this mode, before the
                // shared GetListSubset request is sent.
                SubsetRequest.SetFilter(new PropertyFilter("DedomenaProsXrisiGiaAnadromikaSinthiki", "DedomenaProsXrisiGiaAnadromika", "true"));

                // EnumerableToPropertyFilterValue turns the whole parameter list into a single
                // filter value.
                var ekseroumenesTimesEnumToString = DedomenaParousiologiouPouMporeiNaXrisimopoiiseiGiaAnadromika.EnumerableToPropertyFilterValue();
                SubsetRequest.SetFilter(new PropertyFilter("DedomenaProsXrisiGiaAnadromika", ekseroumenesTimesEnumToString));

                // AnadromikoId goes to the server as text under the AnadromikoIdToExclude filter.
                SubsetRequest.SetFilter(new PropertyFilter("AnadromikoIdToExclude", AnadromikoId.ToString()));
            }

            Subset = await ParousiologioHttpService.GetSubset<KatastasiParousiologiouListDto>(SubsetRequest, "GetListSubset");
        }
    }

    private void OnAntigrafiClicked()
    {
        // Both pickers are reset to now on each opening, so a month chosen earlier does not carry
        // over.
        SelectedEtos = DateTime.Now;
        SelectedMinas = DateTime.Now;

        IsAntigrafiModalOpen = true;
    }

    private async Task OnSaveAntigrafiClicked(IEnumerable<KatastasiParousiologiouListDto> selected)
    {
        // Only the Ids are sent; Minas keeps just the month of SelectedMinas, so any day in March
        // gives Minas = 3, and Etos keeps only the year of SelectedEtos.
        var selectedIds = selected.Select(p => p.Id).ToList();

        var antigrafiDto = new AntigrafiParousiologionRequestDto
        {
            ParousiologiaIds = selectedIds,
            Etos = SelectedEtos.Year,
            Minas = SelectedMinas.Month,
        };

        await ParousiologioHttpService.AntigrafiParousiologion(antigrafiDto);

        // The grid is rebound only after the copy call returns, so the new rows can appear; if the
        // call throws, the modal stays open.
        Grid.Rebind();

        IsAntigrafiModalOpen = false;
    }

    private async Task DeleteRow()
    {
        // Nothing happens when no id is set; the id is cleared before the reload, so a repeated
        // call cannot delete the same row again.
        if (IdToDelete.HasValue)
        {
            await ParousiologioHttpService.Delete(IdToDelete!.Value);
            IdToDelete = null;
            ReloadGridData();
        }
    }
}
