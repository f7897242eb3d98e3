/*
 * A Blazor list component that fetches employees for a schedule and date range through
 * OrarioHttpService. It wraps each employee in a selectable view model and renders a clickable
 * checklist with weekly-hours badges and leave tooltips. Parent parameters switch on three
 * behaviours: single selection, select-all, and hiding employees whose weekly hours equal the
 * schedule's weekly minutes converted to hours. The select-all and hiding setters only record a
 * change; OnAfterRender applies it later, and LoadSubsetCompleted reapplies both after every load.
 * Each change to the selection is pushed to the parent through SelectedErgazomenoiChanged as the
 * list of selected DTOs.
 */
using System.ComponentModel.DataAnnotations;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using ErgazomenosMinimalDto =
    FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic.ErgazomenosMinimalDto;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Vardiologio;

/// <summary>
/// Filtering, subset loading, SubsetRequest, Subset, IsLoading and IsRequiredFilterMissing are
/// inherited from BaseList and used below.
/// </summary>
[Authorize]
[Layout(typeof(LayoutChooser))]
[Authorize]
public class ErgazomenoiListForVardiologio : BaseList<ErgazomenosForVardiesDto>
{
    /// <summary>
    /// List of all Ergazomenoi
    /// </summary>
    public List<ErgazomenosForVardiesDto> AllErgazomenoi { get; set; } = new();

    /// <summary>
    /// List of Ergazomenoi View Models
    /// used for UI purposes
    /// </summary>
    public List<ErgazomenosVardiaSelectVm> ErgazomenoiVms { get; set; } = new();

    [Inject]
    public OrarioHttpService OrarioHttpService { get; set; } = null!;

    [Parameter]
    public EventCallback<List<ErgazomenosForVardiesDto>> SelectedErgazomenoiChanged { get; set; } = new();

    /// <summary>
    /// Maps employee Id to weekly hours; rendering tolerates null and shows 0, but hiding
    /// dereferences it directly, so it must be set whenever hiding is enabled.
    /// </summary>
    [Parameter]
    public Dictionary<int, decimal>? ErgazomenoiOresEvdomadasDictionary { get; set; }

    /// <summary>
    /// LeptaEvdomadiaios is treated as minutes and divided by 60 before being compared with the
    /// hours in the dictionary.
    /// </summary>
    [Parameter]
    public OrarioDetailDto Orario { get; set; } = null!;

    [Parameter]
    public DateTime Apo { get; set; }

    [Parameter]
    public DateTime Eos { get; set; }

    private bool _isMoniTopothetisiEnabled;
    [Parameter]
    public bool IsMoniTopothetisiEnabled
    {
        get => _isMoniTopothetisiEnabled;
        set
        {
            // Clears only on a false-to-true transition, because parameters are reassigned on each
            // parent render and re-setting true must not wipe the user's single selection.
            if (value && !_isMoniTopothetisiEnabled)
            {
                _ClearAllSelections();
            }

            _isMoniTopothetisiEnabled = value;
        }
    }

    private bool _isSelectAllEnabled;
    [Parameter]
    public bool IsSelectAllEnabled
    {
        get => _isSelectAllEnabled;
        set
        {
            // Comparing with the old value means an unchanged true does not re-select everything
            // and override rows the user has since deselected.
            _isSelectAllChanged = _isSelectAllEnabled != value;
            _isSelectAllEnabled = value;
        }
    }

    private bool _isApokrypsiTopothetimenonEnabled;
    private bool _isApokrypsiTopothetimenonEnabledChanged;
    [Parameter]
    public bool IsApokrypsiTopothetimenonEnabled
    {
        get => _isApokrypsiTopothetimenonEnabled;
        set
        {
            // Same change-detection pattern as select-all, consumed once in OnAfterRender.
            _isApokrypsiTopothetimenonEnabledChanged = _isApokrypsiTopothetimenonEnabled != value;
            _isApokrypsiTopothetimenonEnabled = value;
        }
    }

    private bool _isSelectAllChanged { get; set; }

    public bool IsSelecting { get; set; }

    protected override void OnInitialized()
    {
        // Dates are sent in the sortable "s" format, yyyy-MM-ddTHH:mm:ss.
        InitialFilters.Add(new("Apo", Apo.ToString("s")));
        InitialFilters.Add(new("Eos", Eos.ToString("s")));

        // Without these filters IsRequiredFilterMissing drives the warning branch of the render
        // method instead of the list.
        RequiredFilters.Add("OrarioIds");
        RequiredFilters.Add("Apo");
        RequiredFilters.Add("Eos");
    }

    protected override void OnAfterRender(bool firstRender)
    {
        // Each flag is cleared before its action runs, so the action happens once per parameter
        // change; on the first render the flag stays set and is handled after a later render.
        if (!firstRender && _isSelectAllChanged)
        {
            _isSelectAllChanged = false;
            _ToggleSelectAll();
        }

        if (!firstRender && _isApokrypsiTopothetimenonEnabledChanged)
        {
            _isApokrypsiTopothetimenonEnabledChanged = false;
            _ApokrypsiTopothetimenon();
        }
    }

    public override async Task LoadSubset()
    {
        // SubsetRequest carries the current filters, including Apo, Eos and the required
        // OrarioIds.
        Subset = await OrarioHttpService.GetErgazomenoiForVardiesSubset(SubsetRequest);
    }

    public override void LoadSubsetCompleted()
    {
        // Assumes LoadSubset has assigned Subset before this runs.
        AllErgazomenoi = Subset!.Data.ToList();

        // Both branches build fresh view models, so earlier selection flags are discarded; the
        // else branch keeps the same list instance and refills it.
        if (ErgazomenoiVms.Count == 0)
        {
            ErgazomenoiVms = AllErgazomenoi
                .Select(e=>new ErgazomenosVardiaSelectVm(e))
                .ToList();
        }
        else
        {
            ErgazomenoiVms.Clear();
            ErgazomenoiVms.AddRange(AllErgazomenoi.Select(e => new ErgazomenosVardiaSelectVm(e)).ToList());
        }


        if(SelectedErgazomenoiChanged.HasDelegate)
        {
            // Every view model was just created with IsSelected false, so this reports an empty
            // list and tells the parent its previous selection no longer applies.
            List<ErgazomenosForVardiesDto> selected =  ErgazomenoiVms
                .Where(e=>e.IsSelected)
                .Select(e=>e.Dto)
                .ToList();

            // This override is synchronous, so the callback is queued through InvokeAsync and not
            // awaited.
            InvokeAsync(async () => await SelectedErgazomenoiChanged.InvokeAsync(selected));
        }

        if (OnLoadCompleted.HasDelegate)
        {
            InvokeAsync(async () => await OnLoadCompleted.InvokeAsync(SubsetRequest));
        }

        // Select-all runs before hiding, so rows removed by hiding drop out of the reported
        // selection even if select-all marked them.
        _ToggleSelectAll();
        _ApokrypsiTopothetimenon();
    }

    protected async Task OnErgazomenosChanged(ErgazomenosVardiaSelectVm ergazomenos, bool newValue)
    {
        // In single-selection mode the parent first receives an empty list, then the new one-item
        // selection; deselecting does not clear other rows.
        if (newValue && IsMoniTopothetisiEnabled)
        {
            _ClearAllSelections();
        }

        ergazomenos.IsSelected = newValue;

        // The full selection is recomputed from the rendered rows rather than tracked
        // incrementally.
        List<ErgazomenosForVardiesDto> selected =  ErgazomenoiVms
            .Where(e=>e.IsSelected)
            .Select(e=>e.Dto)
            .ToList();

        if (SelectedErgazomenoiChanged.HasDelegate)
        {
            await SelectedErgazomenoiChanged.InvokeAsync(selected);
        }
    }

    /// <summary>
    /// Resets only rendered rows and reports an empty list; it can run from the parameter setter
    /// before any load, when the list is still empty.
    /// </summary>
    private async void _ClearAllSelections()
    {
        foreach (ErgazomenosVardiaSelectVm vm in ErgazomenoiVms)
        {
            vm.IsSelected = false;
        }

        if (SelectedErgazomenoiChanged.HasDelegate)
        {
            await SelectedErgazomenoiChanged.InvokeAsync(new());
        }
    }

    private async void _ToggleSelectAll()
    {
        if (IsSelectAllEnabled)
        {
            // Only rendered rows are marked, so employees hidden by the hours filter are not
            // selected.
            foreach (ErgazomenosVardiaSelectVm vm in ErgazomenoiVms)
            {
                vm.IsSelected = true;
            }

            if (SelectedErgazomenoiChanged.HasDelegate)
            {
                // Reports every rendered DTO, which equals the selection just made.
                await SelectedErgazomenoiChanged.InvokeAsync(ErgazomenoiVms.Select(eVm => eVm.Dto).ToList());
            }
        }
        else
        {
            _ClearAllSelections();
        }
    }

    private async void _ApokrypsiTopothetimenon()
    {
        if (IsApokrypsiTopothetimenonEnabled)
        {
            foreach (ErgazomenosForVardiesDto? erg in AllErgazomenoi)
            {
                // Exact decimal equality: with 2400 weekly minutes the target is 2400 / 60.0M =
                // 40.0, so an employee at 40 hours is hidden and one at 39.5 stays; employees
                // missing from the dictionary stay visible.
                if (ErgazomenoiOresEvdomadasDictionary!.TryGetValue(erg.Id, out decimal ores) &&
                    ores == Orario.LeptaEvdomadiaios / 60.0M)
                {
                    // Each match reassigns ErgazomenoiVms to a new filtered list, one pass per
                    // hidden employee.
                    ErgazomenoiVms = ErgazomenoiVms
                        .Where(vm => vm.Dto.Id != erg.Id)
                        .ToList();
                }
            }
        }
        else
        {
            foreach (ErgazomenosForVardiesDto? erg in AllErgazomenoi)
            {
                bool exists = ErgazomenoiVms.Any(vm => vm.Dto.Id == erg.Id);

                if (!exists)
                {
                    // Restored rows are new view models and therefore come back unselected.
                    ErgazomenoiVms.Add(new(erg));
                }
            }

            // Restoring appends at the end, so the whole list is re-sorted by Eponimo, then Onoma,
            // then OnomaPatros.
            ErgazomenoiVms = ErgazomenoiVms
                .OrderBy(e=>e.Dto.Eponimo)
                .ThenBy(e=>e.Dto.Onoma)
                .ThenBy(e=>e.Dto.OnomaPatros)
                .ToList();
        }

        // Reported after the rows change so that hidden rows no longer count as selected.
        if (SelectedErgazomenoiChanged.HasDelegate)
        {
            await SelectedErgazomenoiChanged.InvokeAsync(ErgazomenoiVms
                .Where(eVm => eVm.IsSelected)
                .Select(eVm => eVm.Dto)
                .ToList());
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The loader is always emitted; below it comes either the list, a no-results warning when
        // filters are complete, or a warning about the missing required filter. Sequence numbers
        // are fixed per source position, as Blazor's diffing expects.
        builder.OpenElement(0, "section");

        builder.OpenComponent<EgLoader>(1);
        builder.AddAttribute(2, "IsLoading", IsLoading);
        builder.CloseComponent();

        if (ErgazomenoiVms?.Any() ?? false)
        {
            builder.OpenElement(3, "ul");
            builder.AddAttribute(4, "style", "list-style: none;padding: 0;");

            foreach (ErgazomenosVardiaSelectVm ergazomenos in ErgazomenoiVms)
            {
                builder.OpenElement(5, "li");
                builder.AddAttribute(6, "class", "bg-primary p-0 mb-0 ergazomenos-listing");
                // The row title and the name tooltip show the same description text.
                builder.AddAttribute(7, "title", OrganogrammaExtensions.GetErgazomenosDescription(ergazomenos.Dto));

                builder.OpenElement(8, "div");
                builder.AddAttribute(9, "class", "d-flex justify-content-between");
                // The whole row is clickable and toggles its own view model; the handler passes
                // the negated current flag as the new value.
                builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => OnErgazomenosChanged(ergazomenos, !ergazomenos.IsSelected)));

                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "d-flex align-items-center");

                if (ergazomenos.IsSelected)
                {
                    builder.AddMarkupContent(13, "<span class=\"text-success\"><i class=\"far fa-check-square mx-1 fa-lg\"></i></span>");
                }
                else
                {
                    builder.AddMarkupContent(14, "<span><i class=\"far fa-square mx-1 fa-lg\"></i></span>");
                }

                builder.OpenElement(15, "p");
                // The Id-based element id is what the tooltip's TargetSelector below points at, so
                // each tooltip attaches to its own row.
                builder.AddAttribute(16, "id", $"ergazomenos-{ergazomenos.Dto.Id}");
                builder.AddAttribute(17, "class", "description p-0 m-0");
                builder.AddContent(18, ergazomenos.Dto.Eponimo);
                builder.AddContent(19, " ");
                builder.AddContent(20, ergazomenos.Dto.Onoma);
                builder.CloseElement();

                builder.OpenComponent<TelerikTooltip>(22);
                builder.AddAttribute(23, "TargetSelector", $"#ergazomenos-{ergazomenos.Dto.Id}");
                builder.AddAttribute(24, "ShowOn", TooltipShowEvent.Hover);
                builder.AddAttribute(25, "Width", "300px");
                builder.AddAttribute(26, "Position", TooltipPosition.Right);
                builder.AddAttribute(27, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltipBuilder =>
                {
                    tooltipBuilder.OpenElement(28, "small");
                    tooltipBuilder.AddContent(29, OrganogrammaExtensions.GetErgazomenosDescription(ergazomenos.Dto));
                    tooltipBuilder.CloseElement();
                }));
                builder.CloseComponent();

                // The info icon and its tooltip appear only when the employee has leave requests;
                // each request lists its period descriptions beside a status icon whose icon and
                // colour come from AdeiesUtils.
                if (ergazomenos.Dto.AitiseisAdeias?.Any() ?? false)
                {
                    builder.OpenElement(30, "span");
                    builder.AddAttribute(31, "id", $"ergazomenos-{ergazomenos.Dto.Id}-adeiesEvdomadas");
                    builder.AddMarkupContent(32, "<i class=\"fas fa-info-circle text-info ml-1\"></i>");
                    builder.CloseElement();

                    builder.OpenComponent<TelerikTooltip>(34);
                    builder.AddAttribute(35, "TargetSelector", $"#ergazomenos-{ergazomenos.Dto.Id}-adeiesEvdomadas");
                    builder.AddAttribute(36, "ShowOn", TooltipShowEvent.Hover);
                    builder.AddAttribute(37, "Width", "300px");
                    builder.AddAttribute(38, "Position", TooltipPosition.Right);
                    builder.AddAttribute(39, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltipBuilder =>
                    {
                        tooltipBuilder.AddMarkupContent(40, "<h5><u>Άδειες Εβδομάδας</u></h5>");

                        tooltipBuilder.OpenElement(41, "div");
                        tooltipBuilder.AddAttribute(42, "class", "d-flex flex-column");

                        foreach (AitisiAdeiasListDto aitisi in ergazomenos.Dto.AitiseisAdeias)
                        {
                            tooltipBuilder.OpenElement(43, "div");
                            tooltipBuilder.AddAttribute(44, "class", "ml-1 d-flex align-items-center justify-content-between");

                            tooltipBuilder.OpenElement(45, "div");
                            tooltipBuilder.AddAttribute(46, "class", "d-flex flex-column");

                            foreach (string diastima in aitisi.PerigrafiDiastimataAdeias)
                            {
                                tooltipBuilder.OpenElement(47, "span");
                                tooltipBuilder.AddContent(48, diastima);
                                tooltipBuilder.CloseElement();
                            }

                            tooltipBuilder.CloseElement();

                            tooltipBuilder.OpenElement(50, "i");
                            tooltipBuilder.AddAttribute(51, "class",
                                AdeiesUtils.KatastasiAitisisToIcon(aitisi.KatastasiAitisis) + " text-" +
                                AdeiesUtils.KatastasiAitisisToColor(aitisi.KatastasiAitisis) + " ml-1 fa-lg");
                            tooltipBuilder.CloseElement();

                            tooltipBuilder.CloseElement();
                        }

                        tooltipBuilder.CloseElement();
                    }));
                    builder.CloseComponent();
                }

                builder.CloseElement();

                builder.OpenElement(53, "span");
                builder.AddAttribute(54, "class", "badge badge-light ml-1 text-primary d-flex align-items-center justify-content-between");
                builder.AddAttribute(55, "style", "min-width:65px;");
                builder.AddMarkupContent(56, "<i class=\"far fa-clock mr-1\"></i>");

                // The "0.##" format trims trailing zeros, e.g. 37.50 shows as "37.5" and 40.00 as
                // "40"; a missing entry or null dictionary renders "0" with the colour chosen for
                // 0 hours.
                decimal ores = default;
                if (ErgazomenoiOresEvdomadasDictionary?.TryGetValue(ergazomenos.Dto.Id, out ores) ?? false)
                {
                    builder.OpenElement(57, "b");
                    builder.AddAttribute(58, "class", "text-" + VardiesUIUtils.GetOresEvdomadasColor(Orario, ores));
                    builder.AddContent(59, ores.ToString("0.##"));
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(60, "b");
                    builder.AddAttribute(61, "class", "text-" + VardiesUIUtils.GetOresEvdomadasColor(Orario, 0M));
                    builder.AddContent(62, "0");
                    builder.CloseElement();
                }

                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }
        else if (!IsRequiredFilterMissing && ErgazomenoiVms != null && !ErgazomenoiVms.Any())
        {
            builder.AddMarkupContent(63, "<small class=\"text-warning mt-1\"><i class=\"fas fa-exclamation-circle\"></i> Δε βρέθηκαν Εργαζόμενοι</small>");
        }
        else if (IsRequiredFilterMissing)
        {
            builder.AddMarkupContent(64, "<small class=\"text-warning mt-1\"><i class=\"fas fa-exclamation-circle\"></i> Πρέπει να επιλέξετε Ωράριο</small>");
        }

        builder.CloseElement();
    }
}

/// <summary>
/// Pairs an employee DTO with a UI-only selection flag; IsSelected starts false for every new
/// instance.
/// </summary>
public class ErgazomenosVardiaSelectVm
{
    public ErgazomenosVardiaSelectVm(ErgazomenosForVardiesDto dto)
    {
        Dto = dto;
    }

    public bool IsSelected { get; set; }
    public ErgazomenosForVardiesDto Dto { get; set; }
}
