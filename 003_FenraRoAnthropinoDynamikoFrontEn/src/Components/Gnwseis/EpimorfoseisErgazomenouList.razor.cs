/*
 * Shows and edits the list of training records attached to one employee, one page at a time, as a
 * Blazor component whose markup is built by hand in BuildRenderTree. On start it loads two lookup
 * lists from the cache service: trainings and training providers. Each time parameters are set or
 * the page changes, _addEpimorfosisToDtos copies descriptive fields from the trainings lookup into
 * the rows on the current page. Choosing a provider or a training goes through a handler that
 * rewrites the row model and raises OnEntityStateChanged. The other inputs write straight into the
 * row model. Adding, deleting, paging and collapsing rely on state and methods of the
 * CollapsablePagedList base.
 */
using System.Globalization;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Gnwseis;

/// <summary>
/// Paged, collapsible editor for the employee's training rows; the rows, paging state, IdToDelete,
/// ErgazomenosId and the add and delete operations come from the base list.
/// </summary>
[Layout(typeof(LayoutChooser))]
public class EpimorfoseisErgazomenouList : CollapsablePagedList<ErgazomenosEpimorfosiDto, CollapsableViewModel<ErgazomenosEpimorfosiDto>>
{
    /// <summary>
    /// Input-only parameter: reading it always yields null, and assigning it keeps only the
    /// documents whose DmsDomainType equals the training domain name, storing them in
    /// EggrafaEpimorfosewn. The value must not be null, because LINQ Where throws on a null source.
    /// </summary>
    [Parameter]
    public List<ErgazomenosEggrafoListDto> Eggrafa
    {
        get => null;
        set
        {
            EggrafaEpimorfosewn = value.Where(e =>
                e.DmsDomainType == ProsopikoDmsDomainTypes.Epimorfosi.Name).ToList();
        }
    }
    
    /// <summary>
    /// Raised with the new document list whenever the upload child at the end of an expanded row
    /// reports a change, so the parent can pass an updated Eggrafa back in.
    /// </summary>
    [Parameter]
    public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChange { get; set; }
    /// <summary>
    /// Filtered documents handed to both the document view and the upload control of every expanded
    /// row; all rows share this same list.
    /// </summary>
    public List<ErgazomenosEggrafoListDto> EggrafaEpimorfosewn { get; set; }

    [Inject]
    public CacheListsService CacheListsService { get; set; }

    /// <summary>
    /// Full training lookup, loaded once in OnInitializedAsync. Rows get their description,
    /// provider, start date, duration and per-provider choice list from here.
    /// </summary>
    public EpimorfosiDto[] EpimorfoseisList { get; set; }
    /// <summary>
    /// Provider lookup: the data source of every provider combo box and the list the provider
    /// handler resolves a chosen id against.
    /// </summary>
    public List<ForeasEpimorfosisDto> ForeisEpimorfosisDtoList { get; set; }


    /// <summary>
    /// Loads the two lookups one after the other. Until these awaits finish, EpimorfoseisList is
    /// null, and the null-conditional in _addEpimorfosisToDtos then leaves the rows unfilled.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        EpimorfoseisList = await CacheListsService.GetAllEpimorfoseisCached();
        ForeisEpimorfosisDtoList = await CacheListsService.GetAllForeisEpimorfosisCached();
    }
    
    /// <summary>
    /// Fills the current page whenever the parent passes parameters, so rows that arrive with only
    /// an EpimorfosiId get their display fields and choice list before rendering.
    /// </summary>
    protected override void OnParametersSet()
    {
        _addEpimorfosisToDtos(PageData);
     }

    
    /// <summary>
    /// Slices the full row list for the requested page. For example, page 3 with PageSize 10 skips
    /// 20 rows and takes rows 21 to 30. It then fills those rows from the lookup, because they may
    /// not have been on screen before.
    /// </summary>
    public override void OnPageChanged(int page)
    {
        // Page is set before the slice, because the Skip count is computed from it.
        Page = page;
        PageData = CollapsableVM.Skip((Page - 1) * PageSize)
            .Take(PageSize).ToList();
        _addEpimorfosisToDtos(PageData);
        
        StateHasChanged();
    }

    /// <summary>
    /// Runs when a row's provider combo changes; the row is looked up by model Id in the whole row
    /// list, not just the current page. A null or unknown provider id sets both the provider id and
    /// its text to null. The row's training choices are then recomputed to the trainings whose
    /// provider id equals the new one.
    /// </summary>
    private async Task OnForeasEpimorfosisChangedHandler(int? foreasEpimorfosisId, int epimorfosiErgazomenouId)
    {
        var epimorfosiErgazomenouVM = CollapsableVM.Where(a =>
            a.Model.Id == epimorfosiErgazomenouId).FirstOrDefault();
        var foreasEpimorfosunsDto = ForeisEpimorfosisDtoList.FirstOrDefault(a => a.Id == foreasEpimorfosisId);
        epimorfosiErgazomenouVM.Model.ForeasEpimorfosisId = foreasEpimorfosunsDto?.Id;
        epimorfosiErgazomenouVM.Model.ForeasEpimorfosis = foreasEpimorfosunsDto?.Perigrafi;
        epimorfosiErgazomenouVM.Model.AvailableEpimorfoseis = EpimorfoseisList?.Where(e =>
            e.ForeasEpimorfosisId == epimorfosiErgazomenouVM.Model.ForeasEpimorfosisId).ToList();
        // The selected training is kept only if it is among the new provider's trainings. For
        // example, training 7 under provider 2 is cleared when the user switches to provider 3, if
        // 7 is not in provider 3's list.
        if (epimorfosiErgazomenouVM.Model.EpimorfosiId is null ||
            !epimorfosiErgazomenouVM.Model.AvailableEpimorfoseis.Select(t => t.Id).Contains((int)epimorfosiErgazomenouVM.Model.EpimorfosiId))
        {
            epimorfosiErgazomenouVM.Model.EpimorfosiId = null;
            epimorfosiErgazomenouVM.Model.Epimorfosi = null;
        }
        // Of the row's inputs, only this handler and the training handler notify the parent; the
        // fields bound directly in BuildRenderTree change the model silently.
        await OnEntityStateChanged.InvokeAsync(true);
    }
    
    /// <summary>
    /// Runs when a row's training combo changes. It copies the training's id, description, start
    /// date and duration into the row, and sets all four to null when the combo is cleared or the
    /// id is not in the lookup. The provider is left as it is: the combo's data is already limited
    /// to that provider's trainings, and the combo is disabled while no provider is set.
    /// </summary>
    private async Task OnEpimorfosiChangedHandler(int? epimorfosiId, int epimorfosiErgazomenouId)
    {
        var epimorfosiErgazomenouVM = CollapsableVM.Where(a =>
            a.Model.Id == epimorfosiErgazomenouId).FirstOrDefault();
        var epimorfosiDto = EpimorfoseisList.FirstOrDefault(a => a.Id == epimorfosiId);
        epimorfosiErgazomenouVM.Model.EpimorfosiId = epimorfosiDto?.Id;
        epimorfosiErgazomenouVM.Model.Epimorfosi = epimorfosiDto?.Perigrafi;
        epimorfosiErgazomenouVM.Model.ImerominiaEnarxis = epimorfosiDto?.ImerominiaEnarxis;
        epimorfosiErgazomenouVM.Model.ImeresDiarkeias = epimorfosiDto?.ImeresDiarkeias;


        await OnEntityStateChanged.InvokeAsync(true);
    }

    /// <summary>
    /// Builds a blank row for the current employee, with acquisition and deposit dates set to the
    /// current local time, and hands it to the base add routine. ErgazomenosId.Value throws
    /// InvalidOperationException when no employee id is set.
    /// </summary>
    private async Task OnAddEpimorfosiHandler()
    {
        var epimorfosiErgazomenouDto = new ErgazomenosEpimorfosiDto
        {
            Id = NewDtoId,
            ErgazomenosId = ErgazomenosId.Value,
            ImerominiaApoktisis = DateTime.Now,
            ImerominiaKatathesis = DateTime.Now
        };

        await OnAddItemClicked(epimorfosiErgazomenouDto);
    }

    /// <summary>
    /// For each row whose EpimorfosiId matches a training in the lookup, this overwrites the row's
    /// description, provider id and text, duration and start date with the lookup's values. It also
    /// rebuilds the row's training choices from the provider. Rows with no training, or with one
    /// not found, keep whatever they already had, including a possibly null choice list.
    /// </summary>
    private void _addEpimorfosisToDtos(List<CollapsableViewModel<ErgazomenosEpimorfosiDto>> pageData)
    {
        if (pageData is null || !pageData.Any()) return;
        
        foreach (var item in pageData)
        {
            var epimorfosiDto = EpimorfoseisList?.FirstOrDefault(ts => ts.Id == item.Model.EpimorfosiId);
            if (epimorfosiDto is not null)
            {
                item.Model.EpimorfosiId = epimorfosiDto.Id;
                item.Model.Epimorfosi = epimorfosiDto.Perigrafi;
                item.Model.ForeasEpimorfosis = epimorfosiDto.ForeasEpimorfosis;
                item.Model.ForeasEpimorfosisId = epimorfosiDto.ForeasEpimorfosisId;
                item.Model.ImeresDiarkeias = epimorfosiDto.ImeresDiarkeias; 
                item.Model.ImerominiaEnarxis = epimorfosiDto.ImerominiaEnarxis;
                item.Model.AvailableEpimorfoseis = EpimorfoseisList.Where(e =>
                    e.ForeasEpimorfosisId == item.Model.ForeasEpimorfosisId).ToList();
            }
        }
    }

    /// <summary>
    /// Sequence numbers are fixed literals that Blazor's diffing uses to match frames between
    /// renders. They repeat for every row inside the loop, and any new frame needs its own literal
    /// in source order rather than a computed value.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", "ergazomenos-detail-section gnoseis-section mb-3");

        // Header holding the section title and the add button.
        builder.OpenElement(2, "h5");
        builder.AddAttribute(3, "class", "taldevel-underlined-panel-header");
        builder.AddMarkupContent(4, "Επιμορφώσεις ");
        builder.OpenElement(5, "button");
        builder.AddAttribute(6, "class", "btn btn-primary btn-sm ml-auto my-auto");
        builder.AddAttribute(7, "type", "button");
        // Clicking the button runs OnAddEpimorfosiHandler through an EventCallback, so the
        // component re-renders after the add completes.
        builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAddEpimorfosiHandler));
        builder.AddMarkupContent(9, "<i class=\"fa fa-plus\"></i> Προσθήκη");
        builder.CloseElement();
        builder.CloseElement();

        // A null or empty page shows the "no data" message at the else branch instead. The pager
        // sits inside this branch, so it is also hidden when the page is empty.
        if (PageData?.Count > 0)
        {
            foreach (var epimorfosiErgazomenouDto in PageData)
            {
                // A row shows as a one-line summary only when it is collapsed and the list allows
                // collapsing. Otherwise it shows the full edit form, even if IsCollapsed is true.
                if (epimorfosiErgazomenouDto.IsCollapsed && IsCollapsableList)
                {
                    builder.OpenElement(10, "div");
                    builder.AddAttribute(11, "class", "d-flex taldevel-list-item collapsed mx-2 p-1 mb-2");
                    // Clicking anywhere on the summary toggles the row open. Each lambda captures
                    // its own foreach variable, so it flips only this row.
                    builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                        epimorfosiErgazomenouDto.IsCollapsed = !epimorfosiErgazomenouDto.IsCollapsed));

                    builder.OpenElement(13, "span");
                    builder.AddAttribute(14, "class", "mr-2");
                    builder.AddMarkupContent(15, "<b>Επιμόρφωση:</b> ");
                    builder.AddContent(16, epimorfosiErgazomenouDto.Model.Epimorfosi);
                    builder.CloseElement();

                    builder.OpenElement(18, "span");
                    builder.AddAttribute(19, "class", "mr-2");
                    builder.AddMarkupContent(20, "<b>Φορέας:</b> ");
                    builder.AddContent(21, epimorfosiErgazomenouDto.Model.ForeasEpimorfosis);
                    builder.CloseElement();

                    // The start date and recognition date are optional and appear only when set.
                    // The acquisition and deposit dates are non-nullable and are always shown.
                    if (epimorfosiErgazomenouDto.Model.ImerominiaEnarxis.HasValue)
                    {
                        builder.OpenElement(22, "span");
                        builder.AddAttribute(23, "class", "mr-2");
                        builder.AddMarkupContent(24, "<b>Ημ. Έναρξης:</b> ");
                        // ToShortDateString formats with the current thread culture, unlike the
                        // invariant culture used for the duration input.
                        builder.AddContent(25, epimorfosiErgazomenouDto.Model.ImerominiaEnarxis.Value.ToShortDateString());
                        builder.CloseElement();
                    }

                    builder.OpenElement(26, "span");
                    builder.AddAttribute(27, "class", "mr-2");
                    builder.AddMarkupContent(28, "<b>Ημ. Απόκτησης:</b> ");
                    builder.AddContent(29, epimorfosiErgazomenouDto.Model.ImerominiaApoktisis.ToShortDateString());
                    builder.CloseElement();

                    builder.OpenElement(31, "span");
                    builder.AddAttribute(32, "class", "mr-2");
                    builder.AddMarkupContent(33, "<b>Ημ. Κατάθεσης:</b> ");
                    builder.AddContent(34, epimorfosiErgazomenouDto.Model.ImerominiaKatathesis.ToShortDateString());
                    builder.CloseElement();

                    if (epimorfosiErgazomenouDto.Model.ImerominiaAnagnorisis.HasValue)
                    {
                        builder.OpenElement(35, "span");
                        builder.AddMarkupContent(36, "<b>Ημ. Αναγνώρισης:</b> ");
                        builder.AddContent(37, epimorfosiErgazomenouDto.Model.ImerominiaAnagnorisis.Value.ToShortDateString());
                        builder.CloseElement();
                    }

                    builder.AddMarkupContent(38, "<span class=\"ml-auto mr-1\"><i class=\"fa fa-chevron-down\"></i></span>");
                    builder.CloseElement();
                }
                else
                {
                    // Expanded form: an 11-column block of fields and a 1-column block holding the
                    // delete and collapse buttons.
                    builder.OpenElement(39, "div");
                    builder.AddAttribute(40, "class", "row taldevel-list-item mx-2 mb-2");
                    builder.OpenElement(41, "div");
                    builder.AddAttribute(42, "class", "col-11");
                    builder.OpenElement(43, "div");
                    builder.AddAttribute(44, "class", "row");

                    builder.OpenElement(45, "div");
                    builder.AddAttribute(46, "class", "form-group col-3");
                    builder.OpenComponent<RequiredLabel>(47);
                    builder.AddAttribute(48, "LabelText", "Φορέας Επιμόρφωσης");
                    // The required-field asterisk shows only while no provider is chosen.
                    builder.AddAttribute(49, "IsAsteriskVisible", !epimorfosiErgazomenouDto.Model.ForeasEpimorfosisId.HasValue);
                    builder.CloseComponent();
                    // The provider combo is bound one way. Value shows the row's provider id, and
                    // ValueChanged goes to the handler instead of assigning directly, so the
                    // training choices and the dependent fields are recomputed.
                    builder.OpenComponent<TelerikComboBox<ForeasEpimorfosisDto, int?>>(51);
                    builder.AddAttribute(52, "Class", "w-100");
                    builder.AddAttribute(53, "FilterOperator", StringFilterOperator.Contains);
                    builder.AddAttribute(54, "Data", ForeisEpimorfosisDtoList);
                    builder.AddAttribute(55, "TextField", "Perigrafi");
                    builder.AddAttribute(56, "ValueField", "Id");
                    builder.AddAttribute(57, "Value", epimorfosiErgazomenouDto.Model.ForeasEpimorfosisId);
                    builder.AddAttribute(58, "Placeholder", "Επιλογή...");
                    builder.AddAttribute(59, "Filterable", true);
                    builder.AddAttribute(60, "ClearButton", true);
                    // The row's model Id is captured here and passed to the handler, which looks
                    // the row up again in the full list.
                    builder.AddAttribute(61, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? id) =>
                        OnForeasEpimorfosisChangedHandler(id, epimorfosiErgazomenouDto.Model.Id)));
                    // ValueExpression names the bound property for the component, as Blazor input
                    // components expect when Value and ValueChanged are set by hand.
                    builder.AddAttribute(62, "ValueExpression", (Expression<Func<int?>>)(() => epimorfosiErgazomenouDto.Model.ForeasEpimorfosisId));
                    builder.CloseComponent();
                    builder.CloseElement();

                    builder.OpenElement(64, "div");
                    builder.AddAttribute(65, "class", "form-group col-3");
                    builder.OpenComponent<RequiredLabel>(66);
                    builder.AddAttribute(67, "LabelText", "Επιμόρφωση");
                    builder.AddAttribute(68, "IsAsteriskVisible", !epimorfosiErgazomenouDto.Model.EpimorfosiId.HasValue);
                    builder.CloseComponent();
                    builder.OpenComponent<TelerikComboBox<EpimorfosiDto, int?>>(70);
                    builder.AddAttribute(71, "Class", "w-100");
                    builder.AddAttribute(72, "FilterOperator", StringFilterOperator.Contains);
                    // Data is the row's own filtered list from the lookup. It stays as last
                    // computed until the provider handler or _addEpimorfosisToDtos rebuilds it.
                    builder.AddAttribute(73, "Data", epimorfosiErgazomenouDto.Model.AvailableEpimorfoseis);
                    builder.AddAttribute(74, "TextField", "Perigrafi");
                    builder.AddAttribute(75, "ValueField", "Id");
                    builder.AddAttribute(76, "Value", epimorfosiErgazomenouDto.Model.EpimorfosiId);
                    builder.AddAttribute(77, "Placeholder", "Επιλογή...");
                    builder.AddAttribute(78, "Filterable", true);
                    builder.AddAttribute(79, "ClearButton", true);
                    // Disabled until a provider is set, which keeps any chosen training consistent
                    // with the row's provider.
                    builder.AddAttribute(80, "Enabled", epimorfosiErgazomenouDto.Model.ForeasEpimorfosisId.HasValue);
                    builder.AddAttribute(81, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? id) =>
                        OnEpimorfosiChangedHandler(id, epimorfosiErgazomenouDto.Model.Id)));
                    builder.AddAttribute(82, "ValueExpression", (Expression<Func<int?>>)(() => epimorfosiErgazomenouDto.Model.EpimorfosiId));
                    builder.CloseComponent();
                    builder.CloseElement();

                    builder.OpenElement(84, "div");
                    builder.AddAttribute(85, "class", "form-group col-2");
                    builder.AddMarkupContent(86, "<label>Ημ. Έναρξης</label>");
                    // Read-only start date; the training handler and the fill routine set it from
                    // the lookup, not the user.
                    builder.OpenComponent<TelerikDatePicker<DateTime?>>(87);
                    builder.AddAttribute(88, "Class", "form-control");
                    builder.AddAttribute(89, "Enabled", false);
                    builder.AddAttribute(90, "Value", epimorfosiErgazomenouDto.Model.ImerominiaEnarxis);
                    builder.AddAttribute(91, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) =>
                        epimorfosiErgazomenouDto.Model.ImerominiaEnarxis = value));
                    builder.AddAttribute(92, "ValueExpression", (Expression<Func<DateTime?>>)(() => epimorfosiErgazomenouDto.Model.ImerominiaEnarxis));
                    builder.CloseComponent();
                    builder.CloseElement();

                    builder.OpenElement(94, "div");
                    builder.AddAttribute(95, "class", "form-group col-2");
                    builder.AddMarkupContent(96, "<label>Ημέρες Διάρκειας</label>");
                    // Read-only duration field, formatted and parsed with the invariant culture. A
                    // binder is attached anyway, and a null value renders as an empty input.
                    builder.OpenElement(97, "input");
                    builder.AddAttribute(98, "type", "number");
                    builder.AddAttribute(99, "disabled", "true");
                    builder.AddAttribute(100, "class", "form-control");
                    builder.AddAttribute(101, "value", BindConverter.FormatValue(epimorfosiErgazomenouDto.Model.ImeresDiarkeias, CultureInfo.InvariantCulture));
                    builder.AddAttribute(102, "onchange", EventCallback.Factory.CreateBinder(this, (int? value) =>
                        epimorfosiErgazomenouDto.Model.ImeresDiarkeias = value, epimorfosiErgazomenouDto.Model.ImeresDiarkeias, CultureInfo.InvariantCulture));
                    // Tells Blazor that the onchange binder updates the value attribute, so the
                    // DOM value and the rendered attribute stay in sync.
                    builder.SetUpdatesAttributeName("value");
                    builder.CloseElement();
                    builder.CloseElement();

                    builder.OpenElement(104, "div");
                    builder.AddAttribute(105, "class", "form-group col-2 mt-3 d-flex align-items-end");
                    builder.OpenElement(106, "div");
                    builder.AddAttribute(107, "class", "form-group");
                    builder.AddMarkupContent(108, "<label>Μοριοδοτούμενη</label>");
                    // The scoring checkbox and the date pickers below write straight into the row
                    // model through their ValueChanged lambdas.
                    builder.OpenComponent<TelerikCheckBox<bool>>(109);
                    builder.AddAttribute(110, "Id", "Moriodotoumeni");
                    builder.AddAttribute(111, "Value", epimorfosiErgazomenouDto.Model.Moriodotoumeni);
                    builder.AddAttribute(112, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) =>
                        epimorfosiErgazomenouDto.Model.Moriodotoumeni = value));
                    builder.AddAttribute(113, "ValueExpression", (Expression<Func<bool>>)(() => epimorfosiErgazomenouDto.Model.Moriodotoumeni));
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.CloseElement();

                    builder.OpenElement(115, "div");
                    builder.AddAttribute(116, "class", "form-group col-3");
                    builder.AddMarkupContent(117, "<label>Ημ. Απόκτησης</label>");
                    // Acquisition and deposit dates use non-nullable pickers, matching their
                    // always-set model fields; a new row starts them at the current time.
                    builder.OpenComponent<TelerikDatePicker<DateTime>>(118);
                    builder.AddAttribute(119, "Class", "form-control");
                    builder.AddAttribute(120, "Value", epimorfosiErgazomenouDto.Model.ImerominiaApoktisis);
                    builder.AddAttribute(121, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) =>
                        epimorfosiErgazomenouDto.Model.ImerominiaApoktisis = value));
                    builder.AddAttribute(122, "ValueExpression", (Expression<Func<DateTime>>)(() => epimorfosiErgazomenouDto.Model.ImerominiaApoktisis));
                    builder.CloseComponent();
                    builder.CloseElement();

                    builder.OpenElement(124, "div");
                    builder.AddAttribute(125, "class", "form-group col-3");
                    builder.AddMarkupContent(126, "<label>Ημ. Κατάθεσης</label>");
                    builder.OpenComponent<TelerikDatePicker<DateTime>>(127);
                    builder.AddAttribute(128, "Class", "form-control");
                    builder.AddAttribute(129, "Value", epimorfosiErgazomenouDto.Model.ImerominiaKatathesis);
                    builder.AddAttribute(130, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) =>
                        epimorfosiErgazomenouDto.Model.ImerominiaKatathesis = value));
                    builder.AddAttribute(131, "ValueExpression", (Expression<Func<DateTime>>)(() => epimorfosiErgazomenouDto.Model.ImerominiaKatathesis));
                    builder.CloseComponent();
                    builder.CloseElement();

                    builder.OpenElement(133, "div");
                    builder.AddAttribute(134, "class", "form-group col-3");
                    builder.AddMarkupContent(135, "<label>Ημ. Αναγνώρισης</label>");
                    builder.OpenComponent<TelerikDatePicker<DateTime?>>(136);
                    builder.AddAttribute(137, "Class", "form-control");
                    builder.AddAttribute(138, "Value", epimorfosiErgazomenouDto.Model.ImerominiaAnagnorisis);
                    builder.AddAttribute(139, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) =>
                        epimorfosiErgazomenouDto.Model.ImerominiaAnagnorisis = value));
                    builder.AddAttribute(140, "ValueExpression", (Expression<Func<DateTime?>>)(() => epimorfosiErgazomenouDto.Model.ImerominiaAnagnorisis));
                    builder.CloseComponent();
                    builder.CloseElement();

                    builder.OpenElement(142, "div");
                    builder.AddAttribute(143, "class", "form-group col-3 pb-2 d-flex align-items-end");
                    // Shows the shared filtered documents for this row's entity id.
                    builder.OpenComponent<EggrafoElegmenoView>(144);
                    builder.AddAttribute(145, "EntityId", epimorfosiErgazomenouDto.Model.Id);
                    builder.AddAttribute(146, "Eggrafa", EggrafaEpimorfosewn);
                    builder.CloseComponent();
                    builder.CloseElement();

                    builder.OpenElement(148, "div");
                    builder.AddAttribute(149, "class", "form-group col-6");
                    builder.AddMarkupContent(150, "<label>Ημ. Έναρξης Εκπαίδευσης</label>");
                    builder.OpenComponent<TelerikDatePicker<DateTime?>>(151);
                    builder.AddAttribute(152, "Class", "form-control");
                    builder.AddAttribute(153, "Value", epimorfosiErgazomenouDto.Model.ImerominiaEnarksisEkpaidefsis);
                    builder.AddAttribute(154, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) =>
                        epimorfosiErgazomenouDto.Model.ImerominiaEnarksisEkpaidefsis = value));
                    builder.AddAttribute(155, "ValueExpression", (Expression<Func<DateTime?>>)(() => epimorfosiErgazomenouDto.Model.ImerominiaEnarksisEkpaidefsis));
                    builder.CloseComponent();
                    builder.CloseElement();

                    builder.OpenElement(157, "div");
                    builder.AddAttribute(158, "class", "form-group col-6");
                    builder.AddMarkupContent(159, "<label>Ημ. Λήξης Εκπαίδευσης</label>");
                    builder.OpenComponent<TelerikDatePicker<DateTime?>>(160);
                    builder.AddAttribute(161, "Class", "form-control");
                    builder.AddAttribute(162, "Value", epimorfosiErgazomenouDto.Model.ImerominiaLiksisEkpaidefsis);
                    builder.AddAttribute(163, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) =>
                        epimorfosiErgazomenouDto.Model.ImerominiaLiksisEkpaidefsis = value));
                    builder.AddAttribute(164, "ValueExpression", (Expression<Func<DateTime?>>)(() => epimorfosiErgazomenouDto.Model.ImerominiaLiksisEkpaidefsis));
                    builder.CloseComponent();
                    builder.CloseElement();

                    builder.OpenElement(166, "div");
                    builder.AddAttribute(167, "class", "form-group col-8");
                    builder.AddMarkupContent(168, "<label>Σχόλια</label>");
                    builder.OpenElement(169, "textarea");
                    builder.AddAttribute(170, "class", "form-control");
                    builder.AddAttribute(171, "placeholder", "Σχόλια");
                    // Comments are formatted and bound with a null culture; the binder writes the
                    // edited text back when the textarea fires change.
                    builder.AddAttribute(172, "value", BindConverter.FormatValue(epimorfosiErgazomenouDto.Model.Scholia, null));
                    builder.AddAttribute(173, "onchange", EventCallback.Factory.CreateBinder(this, (string value) =>
                        epimorfosiErgazomenouDto.Model.Scholia = value, epimorfosiErgazomenouDto.Model.Scholia, null));
                    builder.SetUpdatesAttributeName("value");
                    builder.CloseElement();
                    builder.CloseElement();

                    // Modal title for the upload dialog; string concatenation turns a null
                    // description into just the prefix.
                    var titlosModal = "Έγγραφα Γλώσσας Εργαζομένου: " + epimorfosiErgazomenouDto.Model.Epimorfosi;
                    // Only rows with a positive Id get the upload control, so a newly added row
                    // cannot attach documents until it has a positive Id. The row Id is also
                    // passed as DmsDomainTypeId.
                    if (epimorfosiErgazomenouDto.Model.Id > 0)
                    {
                        builder.OpenComponent<UploadEggrafa>(174);
                        builder.AddAttribute(175, "Class", "form-group col-4 d-flex flex-column");
                        builder.AddAttribute(176, "ErgazomenosId", ErgazomenosId.Value);
                        builder.AddAttribute(177, "DmsDomainTypeId", (int?)epimorfosiErgazomenouDto.Model.Id);
                        builder.AddAttribute(178, "DmsDomainTypeName", "EpimorfosiErgazomenou");
                        builder.AddAttribute(179, "DmsDomainTypeNameFilter", ProsopikoDmsDomainTypes.Epimorfosi.Name);
                        builder.AddAttribute(180, "Eggrafa", EggrafaEpimorfosewn);
                        builder.AddAttribute(181, "TitlosModal", titlosModal);
                        builder.AddAttribute(182, "TroposProvolis", TroposProvolisFormasEggrafouErgazomenou.MiniProvoliMeEidos);
                        // Forwards the upload control's updated document list to this component's
                        // own callback unchanged.
                        builder.AddAttribute(183, "OnEggrafaErgazomenouChange", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, (List<ErgazomenosEggrafoListDto> lst) =>
                            OnEggrafaErgazomenouChange.InvokeAsync(lst)));
                        builder.CloseComponent();
                    }

                    builder.CloseElement();
                    builder.CloseElement();

                    builder.OpenElement(185, "div");
                    builder.AddAttribute(186, "class", "col-1 d-flex align-items-center justify-content-center");
                    builder.OpenElement(187, "button");
                    builder.AddAttribute(188, "class", "btn btn-primary btn-danger mx-2 mt-2");
                    builder.AddAttribute(189, "type", "button");
                    // Setting IdToDelete makes the confirmation dialog visible on the next render,
                    // since its Visible attribute is IdToDelete.HasValue. Nothing is deleted until
                    // the user confirms.
                    builder.AddAttribute(190, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                        IdToDelete = epimorfosiErgazomenouDto.Model.Id));
                    builder.AddMarkupContent(191, "<i class=\"fas fa-trash-alt\"></i>");
                    builder.CloseElement();
                    // The collapse arrow is offered only when the list is collapsible, matching
                    // the summary condition above.
                    if (IsCollapsableList)
                    {
                        builder.OpenElement(192, "span");
                        builder.AddAttribute(193, "class", "collapse-button");
                        builder.AddAttribute(194, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                            epimorfosiErgazomenouDto.IsCollapsed = !epimorfosiErgazomenouDto.IsCollapsed));
                        builder.AddMarkupContent(195, "<i class=\"fa fa-chevron-up\"></i>");
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }

            // Total is the count of all rows, not of the page. Page changes go to the
            // OnPageChanged override above, so the new page's rows are filled before display.
            if (IsPagedList)
            {
                builder.OpenComponent<TelerikPager>(196);
                builder.AddAttribute(197, "Class", "mx-2");
                builder.AddAttribute(198, "Total", CollapsableVM.Count);
                builder.AddAttribute(199, "PageSize", PageSize);
                builder.AddAttribute(200, "Page", Page);
                builder.AddAttribute(201, "PageSizes", PageSizes);
                builder.AddAttribute(202, "PageChanged", EventCallback.Factory.Create<int>(this, (int page) => OnPageChanged(page)));
                builder.AddAttribute(203, "PageSizeChanged", EventCallback.Factory.Create<int>(this, OnPageSizeChanged));
                builder.CloseComponent();
            }
        }
        else
        {
            builder.AddMarkupContent(204, "<div class=\"row\"><small class=\"col-12 text-warning text-center w-100 my-1\"><i class=\"fas fa-exclamation-circle\"></i> Δεν υπάρχουν στοιχεία</small></div>");
        }

        // Closes the section. The dialog below is rendered outside it, so it exists in both the
        // empty and the non-empty state.
        builder.CloseElement();

        // Confirming runs the base DeleteEntity; cancelling clears IdToDelete, which hides the
        // dialog again.
        builder.OpenComponent<ConfirmationDialog>(206);
        builder.AddAttribute(207, "OnConfirm", EventCallback.Factory.Create(this, DeleteEntity));
        builder.AddAttribute(208, "Visible", IdToDelete.HasValue);
        builder.AddAttribute(209, "OnCancel", EventCallback.Factory.Create(this, (object _) => IdToDelete = null));
        builder.AddAttribute(210, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Επιμόρφωση;");
        builder.AddAttribute(211, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }
}
