/*
 * Shows, adds, edits and deletes the MelosSpoudiDto records of one MelosId in a Telerik grid with
 * inline editing. The grid is built by hand in BuildRenderTree rather than in markup. Each grid
 * command calls SpoudiMelousHttpService and then reloads the grid. OnInitializedAsync fills
 * EkpaideutikaIdrymata, which supplies the text of the first column, its combo-box editor and the
 * Key of each pair in EnergaPtyxiaTeknou. LoadSubset fetches the rows, rebuilds EnergaPtyxiaTeknou
 * and reports it and the row count to the parent. Eksamina holds the value typed in the end-date
 * editor until the calculate button turns it into an end date.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Gnwseis;

/// <summary>
/// SubsetRequest, Subset, SelectedPageSize, Grid, ReadItems and ReloadGridData are not declared
/// here and come from BaseList&lt;MelosSpoudiDto&gt;.
/// </summary>
[Layout(typeof(LayoutChooser))]
public class SpoudesTeknouList: BaseList<MelosSpoudiDto>
{

    /// <summary>
    /// Sent as the filter in LoadSubset and stamped on every created record, so the grid only holds
    /// rows of this MelosId.
    /// </summary>
    [Parameter] public int MelosId { get; set; }
    /// <summary>
    /// Used here only to pass on to each row's UploadEggrafa.
    /// </summary>
    [Parameter] public int ErgazomenosId { get; set; }
    [Parameter] public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChanged { get; set; }
    /// <summary>
    /// The getter always returns null. The setter keeps only documents whose DmsDomainType equals
    /// ProsopikoDmsDomainTypes.SpoudiMelous.Name. The value must not be null, because LINQ Where
    /// throws on a null source.
    /// </summary>
    [Parameter] public List<ErgazomenosEggrafoListDto> Eggrafa
    {
        get => null;
        set => EggrafaSpoudisTeknou = value
            .Where(e => e.DmsDomainType == ProsopikoDmsDomainTypes.SpoudiMelous.Name)
            .ToList();
    }

    /// <summary>
    /// The filtered list given to every row's UploadEggrafa. It stays null until Eggrafa is set.
    /// </summary>
    public List<ErgazomenosEggrafoListDto> EggrafaSpoudisTeknou { get; set; }

    [Parameter] public EventCallback<int> OnSubsetLengthChanged { get; set; }
    [Parameter] public EventCallback<List<Pair<string, DateTime?>>> EnergaPtyxiaCalc { get; set; }
    [Inject] public SpoudiMelousHttpService SpoudiMelousHttpService { get; set; }
    [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }

    /// <summary>
    /// Starts empty so the templates and _calcEnergaPtyxia can query it before the fetch in
    /// OnInitializedAsync finishes. Until then their lookups yield null text.
    /// </summary>
    public List<Pair<int, string>> EkpaideutikaIdrymata { get; set; } = new();

    /// <summary>
    /// Replaced by a new list on every LoadSubset.
    /// </summary>
    public List<Pair<string, DateTime?>> EnergaPtyxiaTeknou { get; set; }

    /// <summary>
    /// Bound to the number input in the end-date editor. It is cleared after every calculate click,
    /// so each calculation needs a fresh entry.
    /// </summary>
    public int? Eksamina { get; set; }

    protected override async Task OnInitializedAsync()
    {
        EkpaideutikaIdrymata = await PairsHttpService.GetEkpaideftikaIdrymata();
        // Re-renders so that names looked up in EkpaideutikaIdrymata appear once the pairs arrive.
        StateHasChanged();
    }

    public override async Task LoadSubset()
    {
        // The filter name is the literal "MelosId" produced by nameof.
        SubsetRequest.Filters.Add(new PropertyFilter(nameof(MelosId), MelosId.ToString()));

        Subset = await SpoudiMelousHttpService.GetFullSubset(SubsetRequest);

        // Must follow the assignment of Subset and come before the callback, so the parent
        // receives the list for the rows just fetched.
        _calcEnergaPtyxia();

        await EnergaPtyxiaCalc.InvokeAsync(EnergaPtyxiaTeknou);

        // Data.Length is the number of records in the returned subset.
        await OnSubsetLengthChanged.InvokeAsync(Subset.Data.Length);
    }

    public async Task OnUpdateItem(GridCommandEventArgs args)
    {
        // The grid hands over the row being saved. The cast assumes it is a MelosSpoudiDto.
        var ptyxio = (MelosSpoudiDto)args.Item;

        await SpoudiMelousHttpService.Update(ptyxio);
        ReloadGridData();
    }

    public async Task OnDeleteItem(GridCommandEventArgs args)
    {
        var ptyxio = (MelosSpoudiDto)args.Item;

        await SpoudiMelousHttpService.Delete(ptyxio.Id);
        ReloadGridData();
    }

    public async Task OnCreateItem(GridCommandEventArgs args)
    {
        var ptyxio = (MelosSpoudiDto)args.Item;
        // Rows added through the toolbar Add command do not carry MelosId, so it is set here
        // before the record is created.
        ptyxio.MelosId = MelosId;
        await SpoudiMelousHttpService.Create(ptyxio);
        ReloadGridData();
    }

    /// <summary>
    /// Id 0 marks a row that is being inserted and has no Id yet, so the grid's InsertedItem is
    /// used in place of EditItem. The end date is ImerominiaEnarksis plus Eksamina × 6 months,
    /// minus one day. For example, Eksamina 3 gives AddMonths(18) and then one day back, so a start
    /// on the 1st of a month ends on the last day of the month 17 months later. AddMonths clamps
    /// the day: a start on the 31st moved into a 30-day month lands on the 30th, then the 29th
    /// after the minus one day. A null or non-positive Eksamina leaves the date as it was.
    /// </summary>
    private void OnCalcImerominiaLiksisClicked(int Id)
    {
        var state = Grid.GetState();

        var ptyxio = state.EditItem;

        if (Id == 0)
            ptyxio = state.InsertedItem;

        if (Eksamina is > 0 && state is not null)
        {
            ptyxio.ImerominiaLiksis = ptyxio.ImerominiaEnarksis.AddMonths(Eksamina.Value * 6).AddDays(-1);
        }

        Eksamina = null;
    }

    /// <summary>
    /// Collects the rows whose ImerominiaLiksis is later than the local DateTime.Now. Rows with no
    /// end date, or one at or before now, are skipped. Key is the matching pair's Value, or null
    /// when EkpaideftikoIdrymaId is null or not found in EkpaideutikaIdrymata.
    /// </summary>
    private void _calcEnergaPtyxia()
    {
        EnergaPtyxiaTeknou = new List<Pair<string, DateTime?>>();

        if (Subset.Data.Length > 0)
        {
            foreach (var ptyxio in Subset.Data)
            {
                if (ptyxio.ImerominiaLiksis.HasValue)
                {
                    if (ptyxio.ImerominiaLiksis.Value > DateTime.Now)
                    {
                        EnergaPtyxiaTeknou.Add(new Pair<string, DateTime?>()
                        {
                            Key = EkpaideutikaIdrymata
                                .Where(ei => ptyxio.EkpaideftikoIdrymaId.HasValue && ei.Key == ptyxio.EkpaideftikoIdrymaId.Value)
                                .Select(x => x.Value)
                                .FirstOrDefault(),
                            Value = ptyxio.ImerominiaLiksis
                        });
                    }
                }
            }
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Renders nothing while Subset is null, so the grid does not exist before the first load.
        if (Subset is null)
            return;

        // The literal sequence numbers let Blazor's diff match frames between renders. They must
        // stay constant and must not repeat within one builder: 0–17 and 117 here, 12–16 in the
        // toolbar and 18–116 in the columns.
        builder.OpenComponent<TelerikGrid<MelosSpoudiDto>>(0);
        builder.AddAttribute(1, "EnableLoaderContainer", false);
        builder.AddAttribute(2, "Pageable", true);
        builder.AddAttribute(3, "Sortable", true);
        builder.AddAttribute(4, "Resizable", true);
        builder.AddAttribute(5, "PageSize", SelectedPageSize);
        builder.AddAttribute(6, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(7, "EditMode", GridEditMode.Inline);
        builder.AddAttribute(8, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateItem));
        builder.AddAttribute(9, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteItem));
        builder.AddAttribute(10, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnCreateItem));
        builder.AddAttribute(11, "GridToolBarTemplate", (RenderFragment)RenderToolBar);
        builder.AddAttribute(17, "GridColumns", (RenderFragment)RenderColumns);
        // Stores the grid instance in Grid, which OnCalcImerominiaLiksisClicked reads through
        // GetState. Grid is null until the first render has completed.
        builder.AddComponentReferenceCapture(117, grid => Grid = (TelerikGrid<MelosSpoudiDto>)grid);
        builder.CloseComponent();
    }

    private void RenderToolBar(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridCommandButton>(12);
        builder.AddAttribute(13, "Command", "Add");
        builder.AddAttribute(14, "Icon", FontIcon.Plus);
        // The Add command opens an inline insert row. Saving that row triggers OnCreate.
        builder.AddAttribute(15, "ChildContent", (RenderFragment)(b => b.AddContent(16, "Προσθήκη Σπουδής Τέκνου")));
        builder.CloseComponent();
    }

    private void RenderColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridColumn>(18);
        builder.AddAttribute(19, "Field", nameof(MelosSpoudiDto.EkpaideftikoIdrymaId));
        builder.AddAttribute(20, "Title", "Εκπαιδευτικό Ίδρυμα");
        builder.AddAttribute(21, "Template", (RenderFragment<object>)(context => b =>
        {
            var item = context as MelosSpoudiDto;
            // Display template: shows the Value of the pair whose Key equals the row's id, or
            // nothing when no pair matches.
            var idryma = EkpaideutikaIdrymata
                .FirstOrDefault(es => item.EkpaideftikoIdrymaId.HasValue && es.Key == item.EkpaideftikoIdrymaId.Value);
            b.AddContent(22, idryma?.Value);
        }));
        builder.AddAttribute(23, "EditorTemplate", (RenderFragment<object>)(context => b =>
        {
            var itm = context as MelosSpoudiDto;
            // The combo box edits the nullable id directly on the row item through ValueChanged.
            // AllowCustom false limits the choice to listed pairs, and filtering matches any part
            // of the Value text.
            b.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(24);
            b.AddAttribute(25, "Class", "w-100");
            b.AddAttribute(26, "FilterOperator", StringFilterOperator.Contains);
            b.AddAttribute(27, "Data", EkpaideutikaIdrymata);
            b.AddAttribute(28, "TextField", "Value");
            b.AddAttribute(29, "ValueField", "Key");
            b.AddAttribute(30, "Placeholder", "Επιλογή...");
            b.AddAttribute(31, "AllowCustom", false);
            b.AddAttribute(32, "Filterable", true);
            b.AddAttribute(33, "Value", itm.EkpaideftikoIdrymaId);
            b.AddAttribute(34, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => itm.EkpaideftikoIdrymaId = value));
            b.AddAttribute(35, "ValueExpression", (Expression<Func<int?>>)(() => itm.EkpaideftikoIdrymaId));
            b.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(37);
        builder.AddAttribute(38, "Field", nameof(MelosSpoudiDto.ImerominiaEnarksis));
        builder.AddAttribute(39, "Title", "Ημ. Έναρξης");
        builder.AddAttribute(40, "Template", (RenderFragment<object>)(context => b =>
            b.AddContent(41, (context as MelosSpoudiDto).ImerominiaEnarksis.ToString("dd/M/yyyy"))));
        builder.AddAttribute(42, "EditorTemplate", (RenderFragment<object>)(context => b =>
        {
            var itm = context as MelosSpoudiDto;
            // A non-nullable picker, matching the non-nullable ImerominiaEnarksis.
            b.OpenComponent<TelerikDatePicker<DateTime>>(43);
            b.AddAttribute(44, "Class", "form-control");
            b.AddAttribute(45, "Value", itm.ImerominiaEnarksis);
            b.AddAttribute(46, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => itm.ImerominiaEnarksis = value));
            b.AddAttribute(47, "ValueExpression", (Expression<Func<DateTime>>)(() => itm.ImerominiaEnarksis));
            b.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(49);
        builder.AddAttribute(50, "Field", nameof(MelosSpoudiDto.ImerominiaLiksis));
        builder.AddAttribute(51, "Title", "Ημ. Λήξης Επιδόματος");
        builder.AddAttribute(52, "Template", (RenderFragment<object>)(context => b =>
        {
            var item = context as MelosSpoudiDto;
            if (item.ImerominiaLiksis.HasValue)
                b.AddContent(53, item.ImerominiaLiksis.Value.ToString("dd/M/yyyy"));
        }));
        // The editor combines a half-year count input and a calculate button with a nullable date
        // picker, which can still be set by hand.
        builder.AddAttribute(54, "EditorTemplate", (RenderFragment<object>)(context => b =>
        {
            var itm = context as MelosSpoudiDto;
            b.OpenElement(55, "div");
            b.AddAttribute(56, "class", "d-flex align-items-end");
            b.OpenElement(57, "div");
            b.AddAttribute(58, "class", "mr-1");
            b.AddMarkupContent(59, "<label>Εισάγετε εξάμηνα: </label>");
            b.OpenElement(60, "input");
            b.AddAttribute(61, "class", "form-control");
            b.AddAttribute(62, "type", "number");
            // Hand-written equivalent of @bind with invariant culture. Eksamina changes on the
            // input's change event, and an empty box parses to null.
            b.AddAttribute(63, "value", BindConverter.FormatValue(Eksamina, CultureInfo.InvariantCulture));
            b.AddAttribute(64, "onchange", EventCallback.Factory.CreateBinder(this, (int? value) => Eksamina = value, Eksamina, CultureInfo.InvariantCulture));
            // Tells the renderer that the browser updates the value attribute itself, so later
            // diffs compare against what the user typed.
            b.SetUpdatesAttributeName("value");
            b.CloseElement();
            b.CloseElement();
            b.OpenElement(66, "button");
            b.AddAttribute(67, "type", "button");
            b.AddAttribute(68, "class", "m-0 btn btn-sm btn-primary");
            // Passes the row's Id so the handler can choose between the edited item and the
            // inserted item.
            b.AddAttribute(69, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnCalcImerominiaLiksisClicked(itm.Id)));
            b.AddContent(70, "Υπολογισμός Ημ. Λήξης");
            b.CloseElement();
            b.CloseElement();
            b.AddMarkupContent(71, "<br>");
            b.OpenComponent<TelerikDatePicker<DateTime?>>(72);
            b.AddAttribute(73, "Class", "form-control");
            // Reads ImerominiaLiksis on each render, so a value set by the calculation shows up
            // once the component re-renders.
            b.AddAttribute(74, "Value", itm.ImerominiaLiksis);
            b.AddAttribute(75, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => itm.ImerominiaLiksis = value));
            b.AddAttribute(76, "ValueExpression", (Expression<Func<DateTime?>>)(() => itm.ImerominiaLiksis));
            b.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(78);
        builder.AddAttribute(79, "Field", nameof(MelosSpoudiDto.Scholia));
        builder.AddAttribute(80, "Title", "Σχόλια");
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(82);
        builder.AddAttribute(83, "Field", nameof(MelosSpoudiDto.Id));
        builder.AddAttribute(84, "Title", "Έγγραφα");
        // The column is keyed on Id only to host the uploader and cannot be edited.
        builder.AddAttribute(85, "Editable", false);
        builder.AddAttribute(86, "Template", (RenderFragment<object>)(context => b =>
        {
            var item = context as MelosSpoudiDto;
            // Uploads are tied to DmsDomainTypeId = item.Id, so the uploader appears only for rows
            // that are already saved and have a positive Id.
            if (item.Id > 0)
            {
                b.OpenComponent<UploadEggrafa>(87);
                b.AddAttribute(88, "Class", "d-flex flex-column");
                b.AddAttribute(89, "ButtonsClass", "d-flex flex-wrap align-items-start");
                b.AddAttribute(90, "ErgazomenosId", ErgazomenosId);
                b.AddAttribute(91, "DmsDomainTypeId", (int?)item.Id);
                b.AddAttribute(92, "DmsDomainTypeName", "SpoudiMelous");
                b.AddAttribute(93, "DmsDomainTypeNameFilter", ProsopikoDmsDomainTypes.SpoudiMelous.Name);
                b.AddAttribute(94, "Eggrafa", EggrafaSpoudisTeknou);
                b.AddAttribute(95, "TroposProvolis", TroposProvolisFormasEggrafouErgazomenou.MiniProvoliMeEidos);
                // Forwards the uploader's changed document list unchanged to the parent's
                // OnEggrafaErgazomenouChanged.
                b.AddAttribute(96, "OnEggrafaErgazomenouChange", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, lst => OnEggrafaErgazomenouChanged.InvokeAsync(lst)));
                b.CloseComponent();
            }
        }));
        builder.CloseComponent();

        // Save and Cancel carry ShowInEdit, so they appear on the row while it is in edit mode.
        // Edit and Delete lack it and appear on rows that are not being edited.
        builder.OpenComponent<GridCommandColumn>(98);
        builder.AddAttribute(99, "ChildContent", (RenderFragment<object>)(context => b =>
        {
            b.OpenComponent<GridCommandButton>(100);
            b.AddAttribute(101, "Command", "Save");
            b.AddAttribute(102, "Icon", FontIcon.Save);
            b.AddAttribute(103, "ShowInEdit", true);
            b.CloseComponent();

            b.OpenComponent<GridCommandButton>(105);
            b.AddAttribute(106, "Command", "Edit");
            b.AddAttribute(107, "Icon", FontIcon.Pencil);
            b.CloseComponent();

            b.OpenComponent<GridCommandButton>(109);
            b.AddAttribute(110, "Command", "Delete");
            b.AddAttribute(111, "Icon", FontIcon.Trash);
            b.CloseComponent();

            b.OpenComponent<GridCommandButton>(113);
            b.AddAttribute(114, "Command", "Cancel");
            b.AddAttribute(115, "Icon", FontIcon.Cancel);
            b.AddAttribute(116, "ShowInEdit", true);
            b.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
