/*
 * Shows one worker's disability records in an inline-editable Telerik grid, with the render tree
 * built by hand instead of in markup. LoadSubset fetches the worker's records through the HTTP
 * service, then reports to the parent how many there are and which one is currently in force.
 * Create, update and delete commands from the grid each call the service and then reload the grid.
 * The Eggrafa parameter is narrowed to disability documents and handed to an upload component in
 * every saved row, whose changes are passed back up to the parent. Nothing is rendered until
 * Subset has been loaded.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Anapiria;
[Layout(typeof(LayoutChooser))]
public class AnapiriaErgazomenouList : BaseList<ErgazomenosAnapiriaDto>
{
    /// <summary>
    /// Used in three places: as the filter in LoadSubset, as the owner assigned to newly created
    /// records, and as the worker passed to each row's upload component.
    /// </summary>
    [Parameter] public int ErgazomenosId { get; set; }

    /// <summary>
    /// Receives the number of records after every load, including zero.
    /// </summary>
    [Parameter] public EventCallback<int> OnSubsetLengthChanged { get; set; }

    /// <summary>
    /// Receives the record judged to be in force after every load, or null when none qualifies.
    /// </summary>
    [Parameter] public EventCallback<ErgazomenosAnapiriaDto> EnergiAnapiriaCalc { get; set; }

    [Parameter]
    public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChanged { get; set; }

    /// <summary>
    /// Write-only in effect: the getter always returns null. The setter keeps only documents whose
    /// DmsDomainType matches the disability domain name. A null input leaves the filtered list
    /// null.
    /// </summary>
    [Parameter]
    public List<ErgazomenosEggrafoListDto> Eggrafa
    {
        get => null;
        set => EggrafaAnapiriasErgazomenou = value?.Where(e =>
            e.DmsDomainType ==
            ProsopikoDmsDomainTypes.AnapiriaErgazomenou.Name).ToList();
    }

    /// <summary>
    /// This filtered list is the one given to every row's upload component. It is not the full list
    /// received through Eggrafa.
    /// </summary>
    public List<ErgazomenosEggrafoListDto> EggrafaAnapiriasErgazomenou { get; set; }

    [Inject] public AnapiriaErgazomenouHttpService AnapiriaErgazomenouHttpService { get; set; }

    [Inject] public Sotsera.Blazor.Toaster.IToaster Toaster { get; set; }


    public override async Task LoadSubset()
    {
        // The worker id is sent as a string property filter, so the service returns only this
        // worker's records.
        SubsetRequest.Filters.Add(new PropertyFilter("ErgazomenosId", this.ErgazomenosId.ToString()));
        Subset = await AnapiriaErgazomenouHttpService.GetFullSubset(SubsetRequest);

        await OnSubsetLengthChanged.InvokeAsync(Subset.Data.Length);

        // An open-ended record (null Eos) wins. Failing that, among records whose Eos is now or
        // later, the one ending last is chosen. Example: if no Eos is null and two Eos values lie
        // in the future, the later one is chosen. Records that have already ended are never
        // chosen. If every record has ended, the result is null.
        var ergazomenosAnapiriaDto = Subset.Data.FirstOrDefault(at => at.Eos == null)
                                     ?? Subset.Data.Where(at => at.Eos >= DateTime.Now)
                                         .OrderByDescending(at => at.Eos).FirstOrDefault();
        await EnergiAnapiriaCalc.InvokeAsync(ergazomenosAnapiriaDto);   
    }

    public async Task OnUpdateItem(GridCommandEventArgs args)
    {
        var item = (ErgazomenosAnapiriaDto)args.Item;
        // StoicheiaProsopouID is reset to 0 on every write path (update, delete and create) before
        // the item goes to the service.
        item.StoicheiaProsopouID = 0;

        await AnapiriaErgazomenouHttpService.Update(item);

        this.ReloadGridData();
    }

    public async Task OnDeleteItem(GridCommandEventArgs args)
    {
        var item = (ErgazomenosAnapiriaDto)args.Item;
        item.StoicheiaProsopouID = 0;
        // Only the record's Id is sent for deletion.
        await AnapiriaErgazomenouHttpService.Delete(item.Id);

        this.ReloadGridData();
    }

    public async Task OnCreateItem(GridCommandEventArgs args)
    {
        var item = (ErgazomenosAnapiriaDto)args.Item;
        // Creation goes ahead only if it would not add a second open-ended record. Otherwise an
        // error toast is shown, no request is sent and the grid is not reloaded.
        if (CheckIfDiastimaAnapiriasIsValid(item.Eos))
        {
            // The owner comes from this component's parameter, not from anything typed in the grid
            // row.
            item.ErgazomenosId = this.ErgazomenosId;
            item.StoicheiaProsopouID = 0;
            await AnapiriaErgazomenouHttpService.Create(item);

            this.ReloadGridData();
        }
        else
        {
            Toaster.Error("Υπάρχει ήδη αναπηρία με κενό το Έως");
        }
    }

    /// <summary>
    /// Enforces that at most one record may have an empty Eos. The check runs against the records
    /// already loaded in Subset, not against the server. Any non-null date passes. Only
    /// OnCreateItem calls it.
    /// </summary>
    private bool CheckIfDiastimaAnapiriasIsValid(DateTime? eos)
    {

        if (eos == null)
        {
            // Example: the loaded records have Eos values null and a real date. The count is 1, so
            // the result is false and the new open-ended record is refused. With no null Eos the
            // count is 0 and the result is true.
            return Subset.Data.Count(at => at.Eos == null) > 0 ? false : true;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Returns an empty render while Subset is null, so the grid first appears after LoadSubset has
    /// assigned it.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Subset == null)
        {
            return;
        }

        // The sequence numbers are fixed literals so Blazor's diffing can match frames between
        // renders. They must stay constant and unique within each builder.
        builder.OpenComponent<TelerikGrid<ErgazomenosAnapiriaDto>>(0);
        builder.AddAttribute(1, "EnableLoaderContainer", false);
        builder.AddAttribute(2, "Pageable", true);
        builder.AddAttribute(3, "Sortable", true);
        builder.AddAttribute(4, "Resizable", true);
        builder.AddAttribute(5, "PageSize", SelectedPageSize);
        // The grid pulls its pages through ReadItems instead of being handed a data collection.
        builder.AddAttribute(6, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(7, "EditMode", GridEditMode.Inline);
        builder.AddAttribute(8, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateItem));
        builder.AddAttribute(9, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteItem));
        builder.AddAttribute(10, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnCreateItem));
        // The toolbar Add command opens a new inline row. Saving that row raises OnCreate, which
        // is handled by OnCreateItem.
        builder.AddAttribute(11, "GridToolBarTemplate", (RenderFragment)(toolbar =>
        {
            toolbar.OpenComponent<GridCommandButton>(12);
            toolbar.AddAttribute(13, "Command", "Add");
            toolbar.AddAttribute(14, "Icon", FontIcon.Plus);
            toolbar.AddAttribute(15, "ChildContent", (RenderFragment)(content =>
                content.AddMarkupContent(16, "Προσθήκη Αναπηρίας Εργαζομένου")));
            toolbar.CloseComponent();
        }));
        builder.AddAttribute(17, "GridColumns", (RenderFragment)BuildGridColumns);
        // Keeps the rendered grid instance in Grid so the base class can reach it.
        builder.AddComponentReferenceCapture(103, grid => Grid = (TelerikGrid<ErgazomenosAnapiriaDto>)grid);
        builder.CloseComponent();
    }

    private void BuildGridColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<GridColumn>(18);
        columns.AddAttribute(19, "Field", "Perigrafi");
        columns.AddAttribute(20, "Title", "Περιγραφή");
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(22);
        columns.AddAttribute(23, "Field", "PosostoAnapirias");
        columns.AddAttribute(24, "Title", "Ποσοστό Αναπηρίας");
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(26);
        columns.AddAttribute(27, "Field", "ApofasiYgeionomikis");
        columns.AddAttribute(28, "Title", "Απ. Υγειονομικής");
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(30);
        columns.AddAttribute(31, "Field", "ImerominiaApoktisis");
        columns.AddAttribute(32, "Title", "Ημ. Απόφασης");
        // "dd/M/yyyy" pads the day to two digits but leaves the month unpadded.
        columns.AddAttribute(33, "Template", (RenderFragment<object>)(context => cell =>
            cell.AddContent(34, (context as ErgazomenosAnapiriaDto).ImerominiaApoktisis.ToString("dd/M/yyyy"))));
        columns.AddAttribute(35, "EditorTemplate", (RenderFragment<object>)(context => editor =>
        {
            var item = context as ErgazomenosAnapiriaDto;
            // The picker writes straight into the row item through ValueChanged. ValueExpression
            // identifies the bound property for the grid's edit handling.
            editor.OpenComponent<TelerikDatePicker<DateTime>>(36);
            editor.AddAttribute(37, "Class", "form-control");
            editor.AddAttribute(38, "Value", item.ImerominiaApoktisis);
            editor.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => item.ImerominiaApoktisis = value));
            editor.AddAttribute(40, "ValueExpression", (Expression<Func<DateTime>>)(() => item.ImerominiaApoktisis));
            editor.CloseComponent();
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(42);
        columns.AddAttribute(43, "Field", "Eos");
        columns.AddAttribute(44, "Title", "Έως");
        columns.AddAttribute(45, "Template", (RenderFragment<object>)(context => cell =>
        {
            var item = context as ErgazomenosAnapiriaDto;
            // An empty Eos renders as a blank cell, marking the record as open-ended.
            if (item.Eos.HasValue)
            {
                cell.AddContent(46, item.Eos.Value.ToString("dd/M/yyyy"));
            }
        }));
        columns.AddAttribute(47, "EditorTemplate", (RenderFragment<object>)(context => editor =>
        {
            var item = context as ErgazomenosAnapiriaDto;
            // A nullable picker is used here so the user can leave Eos empty or clear it.
            editor.OpenComponent<TelerikDatePicker<DateTime?>>(48);
            editor.AddAttribute(49, "Class", "form-control");
            editor.AddAttribute(50, "Value", item.Eos);
            editor.AddAttribute(51, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => item.Eos = value));
            editor.AddAttribute(52, "ValueExpression", (Expression<Func<DateTime?>>)(() => item.Eos));
            editor.CloseComponent();
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(54);
        columns.AddAttribute(55, "Field", "ImerominiaKatathesis");
        columns.AddAttribute(56, "Title", "Ημ. Κατάθεσης");
        columns.AddAttribute(57, "Template", (RenderFragment<object>)(context => cell =>
            cell.AddContent(58, (context as ErgazomenosAnapiriaDto).ImerominiaKatathesis.ToString("dd/M/yyyy"))));
        columns.AddAttribute(59, "EditorTemplate", (RenderFragment<object>)(context => editor =>
        {
            var item = context as ErgazomenosAnapiriaDto;
            editor.OpenComponent<TelerikDatePicker<DateTime>>(60);
            editor.AddAttribute(61, "Class", "form-control");
            editor.AddAttribute(62, "Value", item.ImerominiaKatathesis);
            editor.AddAttribute(63, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => item.ImerominiaKatathesis = value));
            editor.AddAttribute(64, "ValueExpression", (Expression<Func<DateTime>>)(() => item.ImerominiaKatathesis));
            editor.CloseComponent();
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(66);
        columns.AddAttribute(67, "Field", "Id");
        columns.AddAttribute(68, "Title", "Έγγραφα");
        // The Id column is not editable. It only hosts the documents cell.
        columns.AddAttribute(69, "Editable", false);
        columns.AddAttribute(70, "Template", (RenderFragment<object>)(context => cell =>
        {
            var item = context as ErgazomenosAnapiriaDto;
            // Documents can be attached only to saved records with a positive Id. A row being
            // inserted shows an empty cell.
            if (item.Id > 0)
            {
                cell.OpenComponent<UploadEggrafa>(71);
                cell.AddAttribute(72, "Class", "d-flex flex-column");
                cell.AddAttribute(73, "ButtonsClass", "d-flex flex-wrap align-items-start");
                cell.AddAttribute(74, "ColumnButtons", true);
                cell.AddAttribute(75, "ViewOption", EggrafaViewOptions.MonoKoumpi);
                cell.AddAttribute(76, "ErgazomenosId", ErgazomenosId);
                // The record's Id becomes the domain id that the uploaded documents are tied to.
                cell.AddAttribute(77, "DmsDomainTypeId", (int?)item.Id);
                cell.AddAttribute(78, "DmsDomainTypeName", "AnapiriaErgazomenou");
                cell.AddAttribute(79, "DmsDomainTypeNameFilter", ProsopikoDmsDomainTypes.AnapiriaErgazomenou.Name);
                // Every row receives the same filtered list. The upload component is also given
                // the domain-name filter for its own use.
                cell.AddAttribute(80, "Eggrafa", EggrafaAnapiriasErgazomenou);
                cell.AddAttribute(81, "TroposProvolis", TroposProvolisFormasEggrafouErgazomenou.MiniProvoliMeEidos);
                // Changes to the document list are passed on unchanged to the parent through
                // OnEggrafaErgazomenouChanged.
                cell.AddAttribute(82, "OnEggrafaErgazomenouChange",
                    EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, lst => OnEggrafaErgazomenouChanged.InvokeAsync(lst)));
                cell.CloseComponent();
            }
        }));
        columns.CloseComponent();

        // Save and Cancel carry ShowInEdit, so they appear while a row is being edited or
        // inserted.
        columns.OpenComponent<GridCommandColumn>(84);
        columns.AddAttribute(85, "ChildContent", (RenderFragment<object>)(context => commands =>
        {
            commands.OpenComponent<GridCommandButton>(86);
            commands.AddAttribute(87, "Command", "Save");
            commands.AddAttribute(88, "Icon", FontIcon.Save);
            commands.AddAttribute(89, "ShowInEdit", true);
            commands.CloseComponent();

            commands.OpenComponent<GridCommandButton>(91);
            commands.AddAttribute(92, "Command", "Edit");
            commands.AddAttribute(93, "Icon", FontIcon.Pencil);
            commands.CloseComponent();

            commands.OpenComponent<GridCommandButton>(95);
            commands.AddAttribute(96, "Command", "Delete");
            commands.AddAttribute(97, "Icon", FontIcon.Trash);
            commands.CloseComponent();

            commands.OpenComponent<GridCommandButton>(99);
            commands.AddAttribute(100, "Command", "Cancel");
            commands.AddAttribute(101, "Icon", FontIcon.Cancel);
            commands.AddAttribute(102, "ShowInEdit", true);
            commands.CloseComponent();
        }));
        columns.CloseComponent();
    }
}
