/*
 * Shows and edits the bank accounts of a single employee in a Telerik grid whose markup is built
 * by hand through RenderTreeBuilder. On initialisation it sets the employee filter and the
 * starting sort, and loads the bank list once into Trapezes. That bank list is shared by three
 * parts: the IBAN lookup that fills in the bank automatically, the bank column's display template
 * and the bank combo box editor. Grid updates and creates go straight to the HTTP service and then
 * reload the grid. Deletion takes two steps: the grid's delete command only records IdToDelete,
 * and the confirmation dialog performs the delete.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos.Partials;

[Authorize]
[Layout(typeof(LayoutChooser))]
public class ErgazomenosLogariasmoiList : BaseList<ErgazomenosLogariasmosDto>
{
    /// <summary>
    /// Used both as the value of the row filter and as the owner stamped onto every newly created
    /// account.
    /// </summary>
    [Parameter]
    public int ErgazomenosId { get; set; }

    [Inject]
    public ErgazomenosLogariasmosHttpService ErgazomenosLogariasmosHttpService { get; set; }

    [Inject]
    public TrapezaHttpService TrapezaHttpService { get; set; }

    /// <summary>
    /// Used only to report an IBAN whose bank code matches no loaded bank.
    /// </summary>
    [Inject]
    public IToaster _toaster { get; set; }

    /// <summary>
    /// Stays null until the await in OnInitializedAsync completes, which is why the lookups use
    /// null-conditional access on it.
    /// </summary>
    public Subset<TrapezaDto> Trapezes { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // Rows are limited to this employee; the id is passed as text, so an id of 42 becomes the
        // filter value "42".
        InitialFilters = new()
        {
            new PropertyFilter("ErgazomenosId", ErgazomenosId.ToString())
        };
        InitialSorts = new()
        {
            new PropertySort("Apo", true)
        };
        
        // Uses TrapezesSubsetRequest, so only the first 1000 banks are requested, with no filter
        // or sort; a bank outside that range can be neither found by IBAN nor picked in the combo
        // box.
        Trapezes = await TrapezaHttpService.GetFullSubset(TrapezesSubsetRequest);
    }
    
    public async override Task LoadSubset()
    {
        // Called to fetch the current page, using the SubsetRequest that the base list holds.
        Subset = await ErgazomenosLogariasmosHttpService.GetFullSubset(SubsetRequest);
    }

    public async Task OnUpdateItem(GridCommandEventArgs args)
    {
        var item = (ErgazomenosLogariasmosDto) args.Item;
        // The IBAN is normalised again here because the lookup in CalculateTrapeza trims it only
        // when the textbox raises OnChange.
        item.Iban = item.Iban.TrimIban();
        await ErgazomenosLogariasmosHttpService.Update(item);
        ReloadGridData();

    }

    /// <summary>
    /// Does not delete anything: setting IdToDelete makes the ConfirmationDialog visible on the
    /// next render, and DeleteLogariasmo does the actual removal.
    /// </summary>
    public void OnDeleteItem(GridCommandEventArgs args)
    {
        var item = (ErgazomenosLogariasmosDto) args.Item;
        IdToDelete = item.Id;
    }

    public async Task OnCreateItem(GridCommandEventArgs args)
    {
        var item = (ErgazomenosLogariasmosDto) args.Item;
        // The grid editor has no column for the owner, so a new row gets it from the component
        // parameter before it is sent.
        item.ErgazomenosId = ErgazomenosId;
        await ErgazomenosLogariasmosHttpService.Create(item);

        ReloadGridData();
    }

    /// <summary>
    /// Runs when the IBAN editor raises OnChange. The bank code is read from characters 4 to 6, so
    /// a trimmed value "XX00ABC1234" gives the code "ABC". A value shorter than 7 characters is
    /// used whole as the code. If the IBAN is null or empty, nothing changes and no re-render is
    /// requested. If no bank matches, TrapezaId keeps its previous value and an error toast is
    /// shown.
    /// </summary>
    private void CalculateTrapeza(ErgazomenosLogariasmosDto item)
    {
        if (!string.IsNullOrEmpty(item.Iban))
        {
             item.Iban = item.Iban.TrimIban();
            // Βρίσκουμε το κομμάτι του κωδικού της τράπεζας.
            var kodikosTrapezas = item.Iban.Length >= 7 ? item.Iban.Substring(4, 3) : item.Iban;
            // Βρίσκουμε αν υπάρχει τράπεζα με αυτο τον κωδικό.
            var trapeza = Trapezes?.Data?.FirstOrDefault(t => t.KodikosIBAN == kodikosTrapezas)?.Id;

            // Αν βρέθηκε τράπεζα με αυτό τον κωδικό, την ορίζουμε.
            if (trapeza is not null)
            {
                item.TrapezaId = trapeza;
            }
            else
            {
                _toaster.Error(
                    $"Δεν μπορέσαμε να βρούμε Τράπεζα με κωδικό {kodikosTrapezas}. Ελέγξτε το IBAN ή αν υπάρχει καταχωρημένη η Τράπεζα");
            }
            
            // TrapezaId was changed outside the combo box's own binding, so a re-render is
            // requested for the bank editor in the same row to show the new value.
            StateHasChanged();
        }
    }

    /// <summary>
    /// OnConfirm handler of the dialog. Clearing IdToDelete after the call hides the dialog; the
    /// null check means a confirm with no pending id does nothing.
    /// </summary>
    private async Task DeleteLogariasmo()
    {
        if (IdToDelete is not null)
        {
            await ErgazomenosLogariasmosHttpService.Delete((int) IdToDelete);
            IdToDelete = null;
            ReloadGridData();
        }
    }

    /// <summary>
    /// Sequence numbers are fixed literals so that the renderer can match elements between renders;
    /// they only need to stay stable and increasing, so the gaps between them do no harm.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card-body p-0");
        builder.AddMarkupContent(2, "<h5 class=\"card-title py-1 m-1 mt-3\">Λογαριασμοί</h5>");

        builder.OpenComponent<EgLoader>(3);
        builder.AddAttribute(4, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenComponent<TelerikGrid<ErgazomenosLogariasmosDto>>(6);
        builder.AddAttribute(7, "EnableLoaderContainer", false);
        builder.AddAttribute(8, "Pageable", true);
        builder.AddAttribute(9, "Sortable", true);
        builder.AddAttribute(10, "Resizable", true);
        builder.AddAttribute(11, "PageSize", SelectedPageSize);
        // Paging and sorting go through ReadItems, so the grid asks for its data through OnRead
        // rather than being handed a list.
        builder.AddAttribute(12, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(13, "EditMode", GridEditMode.Inline);
        builder.AddAttribute(14, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateItem));
        builder.AddAttribute(15, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteItem));
        builder.AddAttribute(16, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnCreateItem));
        builder.AddAttribute(17, "GridColumns", (RenderFragment) BuildGridColumns);
        // The toolbar holds a single Add command, which opens an inline insert row; saving that
        // row ends in OnCreateItem.
        builder.AddAttribute(87, "GridToolBarTemplate", (RenderFragment) (toolbar =>
        {
            toolbar.OpenComponent<GridCommandButton>(88);
            toolbar.AddAttribute(89, "Command", "Add");
            toolbar.AddAttribute(90, "Icon", FontIcon.Plus);
            toolbar.AddAttribute(91, "ChildContent", (RenderFragment) (content => content.AddMarkupContent(92, "Δημιουργία")));
            toolbar.CloseComponent();
        }));
        // Stores the rendered grid instance in Grid for later use.
        builder.AddComponentReferenceCapture(93, grid => Grid = (TelerikGrid<ErgazomenosLogariasmosDto>) grid);
        builder.CloseComponent();

        builder.OpenComponent<EgMultiToggleButton>(95);
        builder.AddAttribute(96, "Data", AvailablePageSizes);
        builder.AddAttribute(97, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
        builder.AddAttribute(98, "SelectionChanged",
            EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, async ps => await PageSizeChanged(ps)));
        builder.CloseComponent();
        builder.CloseElement();

        // Rendered outside the card div. Its visibility follows IdToDelete, and cancelling clears
        // the id, which hides the dialog again.
        builder.OpenComponent<ConfirmationDialog>(100);
        builder.AddAttribute(101, "OnConfirm", EventCallback.Factory.Create(this, DeleteLogariasmo));
        builder.AddAttribute(102, "Visible", IdToDelete.HasValue);
        builder.AddAttribute(103, "OnCancel", EventCallback.Factory.Create(this, (object _) => IdToDelete = null));
        builder.AddAttribute(104, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε τον λογαριασμό;");
        builder.AddAttribute(105, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the column definitions used as the grid's GridColumns fragment.
    /// </summary>
    private void BuildGridColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridColumn>(18);
        builder.AddAttribute(19, "Field", "Apo");
        builder.AddAttribute(20, "Title", "Από");
        builder.AddAttribute(21, "Template", (RenderFragment<object>) (context => content =>
        {
            var item = context as ErgazomenosLogariasmosDto;
            // Apo is a non-nullable date shown as day/month/year, so the 5th of March 2024 appears
            // as 05/03/2024.
            content.AddContent(22, item.Apo.ToString("dd/MM/yyyy"));
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(24);
        builder.AddAttribute(25, "Field", "Eos");
        builder.AddAttribute(26, "Title", "Έως");
        builder.AddAttribute(27, "Template", (RenderFragment<object>) (context => content =>
        {
            var item = context as ErgazomenosLogariasmosDto;
            // Eos may be null, which leaves the cell empty, for example for an account with no end
            // date.
            content.AddContent(28, item.Eos?.ToString("dd/MM/yyyy"));
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(30);
        builder.AddAttribute(31, "Field", "Iban");
        builder.AddAttribute(32, "Title", "IBAN");
        builder.AddAttribute(33, "EditorTemplate", (RenderFragment<object>) (context => content =>
        {
            var item = context as ErgazomenosLogariasmosDto;
            content.OpenComponent<TelerikTextBox>(34);
            content.AddAttribute(35, "Class", "form-control");
            content.AddAttribute(36, "OnChange", EventCallback.Factory.Create<object>(this, () => CalculateTrapeza(item)));
            content.AddAttribute(37, "Value", item.Iban);
            content.AddAttribute(38, "ValueChanged", EventCallback.Factory.Create<string>(this, value => item.Iban = value));
            content.AddAttribute(39, "ValueExpression", (System.Linq.Expressions.Expression<System.Func<string>>) (() => item.Iban));
            content.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(41);
        builder.AddAttribute(42, "Field", "TrapezaId");
        builder.AddAttribute(43, "Title", "Τράπεζα");
        builder.AddAttribute(44, "Template", (RenderFragment<object>) (context => content =>
        {
            var item = context as ErgazomenosLogariasmosDto;
            // Shows the bank name by matching TrapezaId against the loaded banks; if the id is
            // unset or not found, the cell stays empty.
            if (item.TrapezaId.HasValue)
            {
                content.AddContent(45, Trapezes?.Data?.FirstOrDefault(t => t.Id == item.TrapezaId)?.Perigrafi);
            }
        }));
        builder.AddAttribute(46, "EditorTemplate", (RenderFragment<object>) (context => content =>
        {
            var item = context as ErgazomenosLogariasmosDto;
            // Lets the user pick or override the bank by hand, filtering by text contained in
            // Perigrafi; the clear button sets TrapezaId back to null.
            content.OpenComponent<TelerikComboBox<TrapezaDto, int?>>(47);
            content.AddAttribute(48, "Class", "w-100");
            content.AddAttribute(49, "FilterOperator", StringFilterOperator.Contains);
            content.AddAttribute(50, "Filterable", true);
            content.AddAttribute(51, "Data", Trapezes.Data);
            content.AddAttribute(52, "ValueField", "Id");
            content.AddAttribute(53, "TextField", "Perigrafi");
            content.AddAttribute(54, "ClearButton", true);
            content.AddAttribute(55, "Value", item.TrapezaId);
            content.AddAttribute(56, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => item.TrapezaId = value));
            content.AddAttribute(57, "ValueExpression", (System.Linq.Expressions.Expression<System.Func<int?>>) (() => item.TrapezaId));
            content.CloseComponent();
        }));
        builder.CloseComponent();

        // No template is given, so the grid's default display and editor are used for Scholia.
        builder.OpenComponent<GridColumn>(59);
        builder.AddAttribute(60, "Field", "Scholia");
        builder.AddAttribute(61, "Title", "Σχόλια");
        builder.CloseComponent();

        // Save and Cancel are marked ShowInEdit and appear while a row is being edited; Edit and
        // Delete are not marked and appear otherwise.
        builder.OpenComponent<GridCommandColumn>(63);
        builder.AddAttribute(64, "Width", "100px");
        builder.AddAttribute(65, "ChildContent", (RenderFragment<object>) (context => content =>
        {
            content.OpenComponent<GridCommandButton>(66);
            content.AddAttribute(67, "Command", "Save");
            content.AddAttribute(68, "Icon", FontIcon.Save);
            content.AddAttribute(69, "ShowInEdit", true);
            content.AddAttribute(70, "ChildContent", (RenderFragment) (text => text.AddMarkupContent(71, "Ενημέρωση")));
            content.CloseComponent();

            content.OpenComponent<GridCommandButton>(73);
            content.AddAttribute(74, "Command", "Edit");
            content.AddAttribute(75, "Icon", FontIcon.Pencil);
            content.CloseComponent();

            content.OpenComponent<GridCommandButton>(77);
            content.AddAttribute(78, "Command", "Delete");
            content.AddAttribute(79, "Icon", FontIcon.Trash);
            content.CloseComponent();

            content.OpenComponent<GridCommandButton>(81);
            content.AddAttribute(82, "Command", "Cancel");
            content.AddAttribute(83, "Icon", FontIcon.Cancel);
            content.AddAttribute(84, "ShowInEdit", true);
            content.AddAttribute(85, "ChildContent", (RenderFragment) (text => text.AddMarkupContent(86, "Ακύρωση")));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// A non-null value means a delete is waiting for confirmation; the dialog is shown for as long
    /// as it is set.
    /// </summary>
    public int? IdToDelete { get; set; }
    
    /// <summary>
    /// Fixed request for the bank lookup list: it starts at row 0, asks for 1000 rows and has empty
    /// sort and filter lists.
    /// </summary>
    public SubsetRequest TrapezesSubsetRequest { get; set; } = new()
    {
        StartIndex = 0,
        Length = 1000,
        Sorts = new List<PropertySort>(),
        Filters = new List<PropertyFilter>()
    };
}
