/*
 * Lets the user pick charges from a debtor's list and set how much of each is collected on a
 * receipt. Startup builds the search columns from the debtor id, reference date and confirmed
 * flag, loads the charges, drops those already on the receipt and sets the grid sort. Selecting
 * rows, editing one row or typing a total all send charges to the HTTP service for an amount
 * breakdown. The results are merged back into the loaded rows by the pair EidosXreosisID/XreosiID,
 * and SelectedChreoseis is kept in step. The chosen charges go to the parent through
 * OnProsthikiEggrafonKatalogou.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.Core.Models;
using FenraRo.Core.Models.Common;
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using FilterOperator = Telerik.DataSource.FilterOperator;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis.AddXreoseis;

public partial class ApodeixhAddXreoseisKatalogou
{
    [Inject]
    private IToaster ToasterSrv { get; set; }

    [Inject]
    private KaEsodonDataService kaDataSrv { get; set; }

    [Inject]
    private XrimatikoiKatalogoiEispraxeisHttpService apiSrv { get; set; }

    [Parameter]
    public ICollection<KaStorageModel> KaCollection { get; set; } = new List<KaStorageModel>();

    [Parameter]
    public long OfeilethsId { get; set; }

    [Parameter]
    public bool IsBebaiomeno { get; set; }

    [Parameter]
    public DateTime HmeromhniaAnaforas { get; set; }

    /// <summary>
    /// Charges already on the receipt; LoadChreoseisAsync calls Any on it and hides every loaded
    /// charge with the same EidosXreosisID and XreosiID, so it must be non-null before loading.
    /// </summary>
    [Parameter]
    public ICollection<XreoseisGiaEispraxhKatalogouDto> EggrafesApodeixhs { get; set; }

    [Parameter]
    public EventCallback<bool> CloseModal { get; set; }

    /// <summary>
    /// Receives a new list built from SelectedChreoseis, so later changes to the selection do not
    /// alter the list the parent got.
    /// </summary>
    [Parameter]
    public EventCallback<IList<XreoseisGiaEispraxhKatalogouDto>> OnProsthikiEggrafonKatalogou { get; set; }


    /// <summary>
    /// Rows shown in the grid; updateChreoseis and OnSelectedItemsChanged find rows here by the
    /// EidosXreosisID/XreosiID pair, not by reference.
    /// </summary>
    ObservableCollection<XreoseisGiaEispraxhKatalogouDto> Chreoseis { get; set; } = new ObservableCollection<XreoseisGiaEispraxhKatalogouDto>();

    /// <summary>
    /// Holds the same instances as Chreoseis, so amounts changed through either collection are seen
    /// in both.
    /// </summary>
    ICollection<XreoseisGiaEispraxhKatalogouDto> SelectedChreoseis { get; set; } = new List<XreoseisGiaEispraxhKatalogouDto>();

    private TelerikGrid<XreoseisGiaEispraxhKatalogouDto> Grid { get; set; }

    /// <summary>
    /// Search columns sent with every load request; InitSearchPagingDto resets them to the three
    /// fixed columns.
    /// </summary>
    SearchPagingDto SearchPagingDto { get; set; } = new SearchPagingDto();

    int PageSize { get; set; } = 10;
    List<int> PageSizes = new List<int>() { 10, 25, 50, 100 };
    private KatalogouFilterModel Filters { get; set; } = new KatalogouFilterModel();

    private class KatalogouFilterModel
    {
        public string Perigrafi { get; set; }
        public DateTime? HmerominiaLixisApo { get; set; }
        public DateTime? HmerominiaLixisEos { get; set; }
        /// <summary>
        /// Defaults to the first entry of TropoiYpologismouProsafkisis, Id 1.
        /// </summary>
        public int TroposProsafkisisId { get; set; } = TropoiYpologismouProsafkisis.First().Id;
    }

    private static ICollection<IdPerigrafiDto<int>> TropoiYpologismouProsafkisis = new List<IdPerigrafiDto<int>>()
    {
        new (){Id=1, Perigrafi="Χωρίς Προσαύξηση"},
        new() {Id=2, Perigrafi="Αναλογικά" },
        new() {Id=3, Perigrafi="Συνολικά" },
        new() {Id=4, Perigrafi="Ελεύθερα" }
    };

    /// <summary>
    /// Total typed by the user; SetSinoloEispraxis asks the service to spread it only when it is
    /// above zero.
    /// </summary>
    public decimal UserTypedSinolikoPosoEispraxhs { get; set; }
    private bool IsLoading { get; set; }
    int CurrentPage { get; set; } = 1;

    public bool IsEditEggrafiVisible { get; set; }

    /// <summary>
    /// The search columns must exist before loading because the request carries them; the sort is
    /// applied after the rows are in place.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        InitSearchPagingDto();
        await LoadChreoseisAsync();
        await InitSortWithHmLixisAsync();
    }

    /// <summary>
    /// Grid selection handler: newly reported rows are added with their amount defaulted, and every
    /// loaded row missing from the new set is reset and removed. Example: selection was A and B,
    /// the grid reports A and C, so C gets its CurrentSynolo as amount and B drops to zero and
    /// leaves SelectedChreoseis.
    /// </summary>
    private async Task OnSelectedItemsChanged(IEnumerable<XreoseisGiaEispraxhKatalogouDto> neesXreoseis)
    {
        AddEggrafesToSelected(neesXreoseis.ToList());
        // Matching is by the key pair, so a row counts as kept even if the grid reports a
        // different instance with the same keys.
        foreach (var removableEggrafi in Chreoseis.Where(x => !neesXreoseis.Any(s => s.EidosXreosisID == x.EidosXreosisID && s.XreosiID == x.XreosiID)))
        {
            removableEggrafi.Selected = false;
            // A removed row goes back to the default where the easement flag is on, the same value
            // ClearSelectedChreoseis uses.
            removableEggrafi.IsEispraxiProtsimouDiefkolinisiEnabled = true;
            removableEggrafi.EispraksiSynolo = 0M;

            if (SelectedChreoseis.Contains(removableEggrafi))
            {
                SelectedChreoseis.Remove(removableEggrafi);
            }
        }
        StateHasChanged();
    }

    private async Task LoadChreoseisAsync()
    {
        IsLoading = true;
        var chreoseisResponse = await apiSrv.GetEggrafesGiaEispraxhKatalogou(SearchPagingDto);

        // On any other status the previous rows stay in the grid; only the loading flag is
        // cleared.
        if (chreoseisResponse.StatusCode == MethodStatusCode.Ok)
        {
            Chreoseis.Clear();
            // Rows are added oldest due date first.
            foreach (var item in chreoseisResponse.Entry.OrderBy(x => x.HmerominiaLixis))
            {
                if (!EggrafesApodeixhs.Any(ea => ea.EidosXreosisID == item.EidosXreosisID && ea.XreosiID == item.XreosiID))
                    Chreoseis.Add(item);
            }
        }
        IsLoading = false;
    }

    private async Task OnProsthikiChreoseonKatalogou()
    {
        await OnProsthikiEggrafonKatalogou.InvokeAsync(SelectedChreoseis.ToList());
    }

    public XreoseisGiaEispraxhKatalogouDto SelectedEggrafi { get; set; }

    /// <summary>
    /// Opens the edit panel for one row after resetting it to collect its full CurrentSynolo as a
    /// total-based split. updateChreoseis also adds the row to SelectedChreoseis once the service
    /// answers.
    /// </summary>
    private async Task ButtonEditClick(XreoseisGiaEispraxhKatalogouDto Item)
    {
        SelectedEggrafi = Item;
        SelectedEggrafi.EispraksiSynolo = SelectedEggrafi.CurrentSynolo;
        SelectedEggrafi.TroposAnalisisPosouEispraxis = TroposAnalisisPosouEispraxis.SinolikoPoso;

        await EispraxiPosaCalc(SelectedEggrafi);

        SelectedEggrafi.Selected = true;
        if (SelectedEggrafi != null)
        {
            IsEditEggrafiVisible = true;
        }
    }

    private void OnEditFinished()
    {
        // AddEggrafesToSelected keeps a nonzero edited amount; an amount edited to 0 is replaced
        // by the row's CurrentSynolo.
        AddEggrafesToSelected(new List<XreoseisGiaEispraxhKatalogouDto>() { SelectedEggrafi });
        IsEditEggrafiVisible = false;
    }

    /// <summary>
    /// The user fixed the total; the service derives net, retentions and surcharges from it.
    /// </summary>
    private async Task UpdatePosoEispraxisEpilegmenisEggrafisBySinolikoPoso(decimal posoEispraxis)
    {
        SelectedEggrafi.EispraksiSynolo = posoEispraxis;
        SelectedEggrafi.TroposAnalisisPosouEispraxis = TroposAnalisisPosouEispraxis.SinolikoPoso;
        await EispraxiPosaCalc(SelectedEggrafi);
    }

    /// <summary>
    /// The user fixed the net amount; the KatharoPoso mode tells the service to build the other
    /// parts around it.
    /// </summary>
    private async Task UpdatePosoEispraxisEpilegmenisEggrafisByKatharoPoso(decimal posoEispraxis)
    {
        SelectedEggrafi.EispraksiKatharoPoso = posoEispraxis;
        SelectedEggrafi.TroposAnalisisPosouEispraxis = TroposAnalisisPosouEispraxis.KatharoPoso;
        await EispraxiPosaCalc(SelectedEggrafi);
    }

    /// <summary>
    /// Switching the easement flag changes how the amount splits, so the row restarts from its full
    /// CurrentSynolo before it is recalculated.
    /// </summary>
    private async Task ToggleEispraxiYperimeriasDiakanonismou()
    {
        SelectedEggrafi.IsEispraxiProtsimouDiefkolinisiEnabled = !SelectedEggrafi.IsEispraxiProtsimouDiefkolinisiEnabled;
        SelectedEggrafi.EispraksiSynolo = SelectedEggrafi.CurrentSynolo;
        SelectedEggrafi.TroposAnalisisPosouEispraxis = TroposAnalisisPosouEispraxis.SinolikoPoso;
        await EispraxiPosaCalc(SelectedEggrafi);
    }

    /// <summary>
    /// Same reset as above when retentions are switched on or off.
    /// </summary>
    private async Task ToggleEispraxiKratiseon()
    {
        SelectedEggrafi.IsEispraxiKratiseonEnabled = !SelectedEggrafi.IsEispraxiKratiseonEnabled;
        SelectedEggrafi.EispraksiSynolo = SelectedEggrafi.CurrentSynolo;
        SelectedEggrafi.TroposAnalisisPosouEispraxis = TroposAnalisisPosouEispraxis.SinolikoPoso;
        await EispraxiPosaCalc(SelectedEggrafi);
    }

    /// <summary>
    /// Sends the rows for breakdown and copies the returned amounts onto the matching grid rows.
    /// </summary>
    private async Task EispraxiPosaCalc(IEnumerable<XreoseisGiaEispraxhKatalogouDto> items)
    {
        updateChreoseis(await apiSrv.AnalisiPosouEispraxisEggrafis(items.ToList()));
    }

    private async Task EispraxiPosaCalc(XreoseisGiaEispraxhKatalogouDto item)
    {
        await EispraxiPosaCalc(new List<XreoseisGiaEispraxhKatalogouDto>() { item });
    }

    /// <summary>
    /// Spreads the typed total over the selected rows, or over all loaded rows when none are
    /// selected. Example: nothing selected, three rows loaded and 100 typed, so all three are sent
    /// with 100 and the service decides each row's share.
    /// </summary>
    private async Task SetSinoloEispraxis()
    {
        var req = new EispraxiSpecificAmountRequest();

        req.Xreoseis = new List<XreoseisGiaEispraxhKatalogouDto>();
        if (SelectedChreoseis != null && SelectedChreoseis.Any())
        {
            req.Xreoseis.AddRange(SelectedChreoseis.ToList());
        }
        else
        {
            req.Xreoseis.AddRange(Chreoseis.ToList());
        }

        req.PosoProsEispraxi = UserTypedSinolikoPosoEispraxhs;
        // The request holds the same instances, so clearing here also zeroes their amounts and
        // Selected flags before they are sent; rows the service does not return end up unselected
        // at zero.
        ClearSelectedChreoseis();

        await InitSortWithHmLixisAsync();

        // A zero or negative total stops after the reset, which leaves every row cleared.
        if (req.PosoProsEispraxi > 0M)
        {
            var specificAmoutResp = await apiSrv.EispraxiSpecificAmout(req);

            if (specificAmoutResp != null && specificAmoutResp.Any())
            {
                // Returned rows are written back and re-added to SelectedChreoseis.
                updateChreoseis(specificAmoutResp);
            }
        }
    }
    /// <summary>
    /// Applies the chosen page size to the request length and moves the grid back to page 1.
    /// </summary>
    protected async void OnPageSizeChanged()
    {
        if (SearchPagingDto == null)
        {
            InitSearchPagingDto();
        }
        var state = Grid.GetState();
        SearchPagingDto.Length = PageSize;
        state.Page = 1;
        await Grid.SetStateAsync(state);
    }
    /// <summary>
    /// Sorts by due date, then by net amount, both ascending.
    /// </summary>
    private async Task InitSortWithHmLixisAsync()
    {
        var state = new GridState<XreoseisGiaEispraxhKatalogouDto>
        {
            SortDescriptors = new List<SortDescriptor>() {
                new SortDescriptor { Member = "HmerominiaLixis", SortDirection = ListSortDirection.Ascending },
                new SortDescriptor { Member = "CurrentKatharoPoso", SortDirection = ListSortDirection.Ascending}
            }
        };
        await Grid.SetStateAsync(state);
    }
    /// <summary>
    /// Rebuilds the search columns from the filter panel. A blank description becomes null, and
    /// dates are sent as yyyy-MM-dd with the time part dropped.
    /// </summary>
    private void OnFilterChanged()
    {
        InitSearchPagingDto();
        SearchPagingDto.SearchColumns.Add(new SearchColumnT { ColumnName = "Perigrafi", Value = (!String.IsNullOrWhiteSpace(Filters.Perigrafi)) ? Filters.Perigrafi : null });
        SearchPagingDto.SearchColumns.Add(new SearchColumnT { ColumnName = "HmerominiaLixisApo", Value = Filters.HmerominiaLixisApo == null ? null : Convert.ToDateTime(Filters.HmerominiaLixisApo).Date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) });
        SearchPagingDto.SearchColumns.Add(new SearchColumnT { ColumnName = "HmerominiaLixisEos", Value = Filters.HmerominiaLixisEos == null ? null : Convert.ToDateTime(Filters.HmerominiaLixisEos).Date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) });
    }

    private async Task OnSearch() => await SetGridFilter();

    /// <summary>
    /// Turns the filter panel into grid filter descriptors, replacing any existing ones. Both date
    /// bounds are inclusive and sit in one composite, and the description filter matches text it
    /// contains.
    /// </summary>
    private async Task SetGridFilter()
    {
        var state = Grid.GetState() ?? new GridState<XreoseisGiaEispraxhKatalogouDto>();
        state.FilterDescriptors = new List<IFilterDescriptor>();
        if (Filters.HmerominiaLixisApo != null || Filters.HmerominiaLixisEos != null)
        {
            var hmLixisFilter = new CompositeFilterDescriptor();

            if (Filters.HmerominiaLixisApo != null)
            {
                var hmLixiApoFilter = new FilterDescriptor
                {
                    Member = "HmerominiaLixis",
                    Operator = FilterOperator.IsGreaterThanOrEqualTo,
                    Value = Filters.HmerominiaLixisApo.Value,
                    MemberType = typeof(DateTime?)
                };
                hmLixisFilter.FilterDescriptors.Add(hmLixiApoFilter);
            }

            if (Filters.HmerominiaLixisEos != null)
            {
                var hmLixiEosFilter = new FilterDescriptor
                {
                    Member = "HmerominiaLixis",
                    Operator = FilterOperator.IsLessThanOrEqualTo,
                    Value = Filters.HmerominiaLixisEos.Value,
                    MemberType = typeof(DateTime?)
                };
                hmLixisFilter.FilterDescriptors.Add(hmLixiEosFilter);
            }

            state.FilterDescriptors.Add(hmLixisFilter);
        }

        if (!string.IsNullOrEmpty(Filters.Perigrafi))
        {
            var perigrFilter = new CompositeFilterDescriptor();
            perigrFilter.FilterDescriptors.Add(new FilterDescriptor { Member = "Perigrafi", Operator = FilterOperator.Contains, Value = Filters.Perigrafi, MemberType = typeof(string) });
            state.FilterDescriptors.Add(perigrFilter);
        }

        await Grid.SetStateAsync(state);
    }

    /// <summary>
    /// Replaces the panel model with a fresh one and reapplies the grid filters, which leaves none
    /// because every field is empty.
    /// </summary>
    private async Task OnClearFilters()
    {
        Filters = new KatalogouFilterModel();
        InitSearchPagingDto();
        await SetGridFilter();
    }

    /// <summary>
    /// A filter set from the grid itself clears the panel fields and search columns, so the two
    /// filter sources are not combined; the new state is then applied to the grid.
    /// </summary>
    private async Task OnStateChangedHandler(GridStateEventArgs<XreoseisGiaEispraxhKatalogouDto> args)
    {
        if (args.PropertyName == "FilterDescriptors")
        {
            Filters.Perigrafi = string.Empty;
            Filters.HmerominiaLixisApo = null;
            Filters.HmerominiaLixisEos = null;
            InitSearchPagingDto();
        }

        await Grid.SetStateAsync(args.GridState);
    }



    /// <summary>
    /// Replaces the search columns with the three fixed ones taken from the parameters: debtor id,
    /// reference date as yyyy-MM-dd, and the confirmed flag as bool text.
    /// </summary>
    private void InitSearchPagingDto()
    {
        SearchPagingDto.SearchColumns = new List<SearchColumnT>();
        SearchPagingDto.SearchColumns.Add(new SearchColumnT { ColumnName = "OfeilethsID", Value = OfeilethsId.ToString() });
        SearchPagingDto.SearchColumns.Add(new SearchColumnT { ColumnName = "HmeromhniaAnaforas", Value = HmeromhniaAnaforas.Date.ToString("yyyy-MM-dd") });
        SearchPagingDto.SearchColumns.Add(new SearchColumnT { ColumnName = "IsBebaiomeno", Value = IsBebaiomeno.ToString() });
    }

    /// <summary>
    /// Creates the selection list if it is null, marks each row selected, keeps a nonzero
    /// EispraksiSynolo and otherwise uses CurrentSynolo, and adds only rows not already listed.
    /// </summary>
    private void AddEggrafesToSelected(IEnumerable<XreoseisGiaEispraxhKatalogouDto> selectedEggrafes)
    {
        if (SelectedChreoseis == null)
        {
            ICollection<XreoseisGiaEispraxhKatalogouDto> selectedECollection = new List<XreoseisGiaEispraxhKatalogouDto>();
            SelectedChreoseis = selectedECollection;
        }

        foreach (var selectedEggrafi in selectedEggrafes)
        {
            selectedEggrafi.Selected = true;
            selectedEggrafi.EispraksiSynolo = selectedEggrafi.EispraksiSynolo != 0M ? selectedEggrafi.EispraksiSynolo : selectedEggrafi.CurrentSynolo;
            if (!SelectedChreoseis.Contains(selectedEggrafi))
            {
                SelectedChreoseis.Add(selectedEggrafi);
            }
        }
    }

    /// <summary>
    /// Copies the computed amounts and the easement flag onto the grid row with the same key pair.
    /// Returned items with no matching row are ignored, and matched rows join SelectedChreoseis
    /// without their Selected flag being set.
    /// </summary>
    private void updateChreoseis(IEnumerable<XreoseisGiaEispraxhKatalogouDto> newChreoseis)
    {
        if (newChreoseis != null)
        {
            foreach (var item in newChreoseis)
            {
                var rechargeInTable = Chreoseis.FirstOrDefault(e => e.EidosXreosisID == item.EidosXreosisID && e.XreosiID == item.XreosiID);
                if (rechargeInTable != null)
                {
                    rechargeInTable.EispraksiSynolo = item.EispraksiSynolo;
                    rechargeInTable.EispraksiKatharoPoso = item.EispraksiKatharoPoso;
                    rechargeInTable.EispraksiPosoKratiseon = item.EispraksiPosoKratiseon;
                    rechargeInTable.EispraksiPosoPrecalculatedProsafxisis = item.EispraksiPosoPrecalculatedProsafxisis;
                    rechargeInTable.EispraxiPosoProsafxisisYperimerias = item.EispraxiPosoProsafxisisYperimerias;
                    rechargeInTable.IsEispraxiProtsimouDiefkolinisiEnabled = item.IsEispraxiProtsimouDiefkolinisiEnabled;
                    if (!SelectedChreoseis.Contains(rechargeInTable))
                    {
                        SelectedChreoseis.Add(rechargeInTable);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Zeroes every computed amount, clears the Selected flag and restores the easement flag on
    /// each selected row, then empties the list.
    /// </summary>
    private void ClearSelectedChreoseis()
    {
        foreach (var recharge in SelectedChreoseis)
        {
            recharge.Selected = false;
            recharge.EispraksiSynolo = 0M;
            recharge.EispraksiKatharoPoso = 0M;
            recharge.EispraksiPosoKratiseon = 0M;
            recharge.EispraksiPosoPrecalculatedProsafxisis = 0M;
            recharge.IsEispraxiProtsimouDiefkolinisiEnabled = true;
            recharge.EispraxiPosoProsafxisisYperimerias = 0M;
        }
        SelectedChreoseis.Clear();
    }

}
