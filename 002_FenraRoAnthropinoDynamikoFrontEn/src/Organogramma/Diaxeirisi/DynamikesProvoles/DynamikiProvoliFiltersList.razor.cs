/*
 * Shows the parent's filter list in an inline-editable Telerik grid and changes that list in
 * place. Create and delete add and remove rows directly. Edits are copied back onto the stored row
 * in UpdateHandler, which finds it by the parameter name that EditHandler remembered. For
 * catalogue-item filters that have a source URL, EditHandler fetches the selectable default
 * values, and the multiselect editor keeps the chosen keys in component state until Update or
 * Cancel clears it. IsEditable controls the add and delete buttons, most column editors and which
 * fields Update copies.
 */
using System.Globalization;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services.Http;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.DynamikesProvoles;

[Layout(typeof(MainLayout))]
public class DynamikiProvoliFiltersList : ComponentBase
{
    [Parameter] public bool IsEditable { get; set; }

    [Parameter] public List<DinamikiProvoliFilterDto> Filters { get; set; }
    [Inject] public DinamikesProvolesHttpService DinamikesProvolesHttpService { get; set; }

    /// <summary>
    /// Keys picked in the default-value multiselect. EditHandler seeds this from the row's stored
    /// value, and Update or Cancel sets it to null, so it is one shared buffer rather than state
    /// kept per row.
    /// </summary>
    List<int> SelectedProepilegmeniTimi { get; set; } = new List<int>();

    /// <summary>
    /// Key/description pairs of ConfigurationType for the field-type combo box, built once in
    /// OnInitialized.
    /// </summary>
    private List<Pair<int, string>> ConfigurationTypes { get; set; }

    /// <summary>
    /// Selectable default values fetched in EditHandler. While this is null the multiselect editor
    /// is hidden and UpdateHandler leaves the row's default-value fields untouched.
    /// </summary>
    private List<Pair<int, string>> ProepilegmeniTimiPairs { get; set; }

    /// <summary>
    /// ParameterName of the row as it was when editing began, so UpdateHandler can still find the
    /// stored row after the name is changed in the editor.
    /// </summary>
    private string EditedParameterName { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Nothing renders until the parent supplies the list, so the grid is never bound to a null
        // Filters.
        if (Filters == null)
        {
            return;
        }

        builder.OpenComponent<TelerikGrid<DinamikiProvoliFilterDto>>(0);
        builder.AddAttribute(1, "EnableLoaderContainer", false);
        builder.AddAttribute(2, "Pageable", true);
        builder.AddAttribute(3, "Sortable", true);
        builder.AddAttribute(4, "Resizable", true);
        builder.AddAttribute(5, "Data", Filters);
        builder.AddAttribute(6, "EditMode", GridEditMode.Inline);
        // The callbacks are created with this component as receiver, so Blazor re-renders the
        // component after each grid command completes.
        builder.AddAttribute(7, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, CreateHandler));
        builder.AddAttribute(8, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, UpdateHandler));
        builder.AddAttribute(9, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, DeleteHandler));
        builder.AddAttribute(10, "OnEdit", EventCallback.Factory.Create<GridCommandEventArgs>(this, EditHandler));
        builder.AddAttribute(11, "OnCancel", EventCallback.Factory.Create<GridCommandEventArgs>(this, CancelHandler));
        builder.AddAttribute(12, "GridToolBarTemplate", (RenderFragment)(toolbar =>
        {
            toolbar.OpenComponent<GridCommandButton>(0);
            toolbar.AddAttribute(1, "Command", "Add");
            toolbar.AddAttribute(2, "Icon", FontIcon.Plus);
            // The add button is always rendered but is disabled when editing is not allowed.
            toolbar.AddAttribute(3, "Enabled", IsEditable);
            toolbar.AddAttribute(4, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Προσθήκη Παραμέτρου")));
            toolbar.CloseComponent();
        }));
        builder.AddAttribute(13, "GridColumns", (RenderFragment)BuildColumns);
        builder.CloseComponent();
    }

    /// <summary>
    /// Each column starts its own block of sequence numbers (0, 10, 20 and so on), so its attribute
    /// numbers do not collide with those of other columns.
    /// </summary>
    private void BuildColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<GridColumn>(0);
        columns.AddAttribute(1, "Field", "Required");
        columns.AddAttribute(2, "Title", "Υποχρεωτικό");
        columns.AddAttribute(3, "Width", "120px");
        columns.AddAttribute(4, "Editable", IsEditable);
        columns.AddAttribute(5, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Center);
        // In read mode Required shows as a check or a cross icon. The HTML is passed as
        // MarkupString, so it is inserted as markup, not as escaped text.
        columns.AddAttribute(6, "Template", (RenderFragment<object>)(context => cell =>
        {
            var filter = context as DinamikiProvoliFilterDto;
            cell.AddContent(0, (MarkupString)(filter.Required
                ? "<i class='fa-solid fa-circle-check k-color-success'></i>"
                : "<i class='fa-solid fa-circle-xmark k-color-error'></i>"));
        }));
        // The switch writes straight to the item's Required through ValueChanged. ValueExpression
        // names the bound property in the same way @bind-Value would.
        columns.AddAttribute(7, "EditorTemplate", (RenderFragment<object>)(context => cell =>
        {
            var filter = context as DinamikiProvoliFilterDto;
            cell.OpenComponent<TelerikSwitch<bool>>(0);
            cell.AddAttribute(1, "Value", filter.Required);
            cell.AddAttribute(2, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => filter.Required = value));
            cell.AddAttribute(3, "ValueExpression", (Expression<Func<bool>>)(() => filter.Required));
            cell.CloseComponent();
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(10);
        columns.AddAttribute(11, "Field", "Perigrafi");
        columns.AddAttribute(12, "Title", "Περιγραφή");
        columns.AddAttribute(13, "Editable", IsEditable);
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(20);
        columns.AddAttribute(21, "Field", "ParameterName");
        columns.AddAttribute(22, "Title", "Όνομα Παραμέτρου");
        columns.AddAttribute(23, "Editable", IsEditable);
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(30);
        columns.AddAttribute(31, "Field", "TyposPediou");
        columns.AddAttribute(32, "Title", "Τύπος Παραμέτρου");
        columns.AddAttribute(33, "Editable", IsEditable);
        columns.AddAttribute(34, "Template", (RenderFragment<object>)(context => cell =>
        {
            var filter = context as DinamikiProvoliFilterDto;
            // Shows the enum's description text rather than its member name.
            cell.AddContent(0, EnumHelper.GetDescription(filter.TyposPediou));
        }));
        columns.AddAttribute(35, "EditorTemplate", (RenderFragment<object>)(context => cell =>
        {
            var filter = context as DinamikiProvoliFilterDto;
            cell.OpenComponent<TelerikComboBox<Pair<int, string>, ConfigurationType>>(0);
            cell.AddAttribute(1, "Class", "w-100");
            cell.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
            cell.AddAttribute(3, "Data", ConfigurationTypes);
            cell.AddAttribute(4, "ValueField", "Key");
            cell.AddAttribute(5, "TextField", "Value");
            cell.AddAttribute(6, "Placeholder", "Επιλογή...");
            cell.AddAttribute(7, "Filterable", true);
            cell.AddAttribute(8, "Value", filter.TyposPediou);
            cell.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<ConfigurationType>(this, value => filter.TyposPediou = value));
            cell.AddAttribute(10, "ValueExpression", (Expression<Func<ConfigurationType>>)(() => filter.TyposPediou));
            cell.CloseComponent();
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(40);
        // This column and the Order column set no Editable attribute, so IsEditable does not
        // govern them. UpdateHandler also saves default values whatever IsEditable is.
        columns.AddAttribute(41, "Field", "ProepilegmeniTimi");
        columns.AddAttribute(42, "Title", "Προπιλεγμένη Τιμή");
        columns.AddAttribute(43, "Template", (RenderFragment<object>)(context => cell =>
        {
            var filter = context as DinamikiProvoliFilterDto;
            // Read mode shows the comma-joined descriptions built in UpdateHandler, not the raw
            // stored value.
            cell.AddContent(0, filter.ProepilegmeniTimiPerigrafes);
        }));
        columns.AddAttribute(44, "EditorTemplate", (RenderFragment<object>)(context => cell =>
        {
            var filter = context as DinamikiProvoliFilterDto;
            // The multiselect appears only when pairs were loaded in EditHandler. A row switched
            // to StoixeioKatalogou during the same edit has no pairs yet, so it gets the message
            // below instead.
            if (filter.TyposPediou == ConfigurationType.StoixeioKatalogou && ProepilegmeniTimiPairs != null)
            {
                cell.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(0);
                cell.AddAttribute(1, "Class", "w-100");
                cell.AddAttribute(2, "Data", ProepilegmeniTimiPairs);
                cell.AddAttribute(3, "ValueField", "Key");
                cell.AddAttribute(4, "TextField", "Value");
                cell.AddAttribute(5, "Placeholder", "Επιλογή...");
                cell.AddAttribute(6, "Filterable", true);
                // Bound to the component-level selection, not to the row, and written to the row
                // only in UpdateHandler.
                cell.AddAttribute(7, "Value", SelectedProepilegmeniTimi);
                cell.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, value => SelectedProepilegmeniTimi = value));
                cell.AddAttribute(9, "ValueExpression", (Expression<Func<List<int>>>)(() => SelectedProepilegmeniTimi));
                cell.CloseComponent();
                return;
            }

            // Sequence number 10 keeps this markup apart from the multiselect branch, which uses
            // 0–9.
            cell.AddMarkupContent(10, "<p>Δε μπορείτε να ορίσετε Προεπιλεγμένη Τιμή</p>");
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(50);
        columns.AddAttribute(51, "Field", "Order");
        columns.AddAttribute(52, "Title", "Σειρά");
        columns.AddAttribute(53, "Template", (RenderFragment<object>)(context => cell =>
        {
            var filter = context as DinamikiProvoliFilterDto;
            cell.AddContent(0, filter.Order);
        }));
        columns.AddAttribute(54, "EditorTemplate", (RenderFragment<object>)(context => cell =>
        {
            var filter = context as DinamikiProvoliFilterDto;
            // A number input wired by hand the way @bind compiles. The value is formatted with the
            // invariant culture, and the onchange binder parses it back into Order, so typing 3
            // sets Order to 3. SetUpdatesAttributeName keeps the value attribute in step with what
            // the browser changed.
            cell.OpenElement(0, "input");
            cell.AddAttribute(1, "class", "form-control");
            cell.AddAttribute(2, "type", "number");
            cell.AddAttribute(3, "value", BindConverter.FormatValue(filter.Order, CultureInfo.InvariantCulture));
            cell.AddAttribute(4, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => filter.Order = value, filter.Order, CultureInfo.InvariantCulture));
            cell.SetUpdatesAttributeName("value");
            cell.CloseElement();
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridCommandColumn>(60);
        columns.AddAttribute(61, "Width", "150px");
        columns.AddAttribute(62, "ChildContent", (RenderFragment<object>)(context => commands =>
        {
            // Delete appears only when editing is allowed, but Edit always appears, so a read-only
            // view can still open a row to choose default values.
            if (IsEditable)
            {
                commands.OpenComponent<GridCommandButton>(0);
                commands.AddAttribute(1, "Command", "Delete");
                commands.AddAttribute(2, "Icon", FontIcon.Trash);
                commands.CloseComponent();
            }

            // ShowInEdit makes Cancel and Save appear while the row is in edit mode.
            commands.OpenComponent<GridCommandButton>(3);
            commands.AddAttribute(4, "Command", "Cancel");
            commands.AddAttribute(5, "Icon", FontIcon.Cancel);
            commands.AddAttribute(6, "ShowInEdit", true);
            commands.CloseComponent();

            commands.OpenComponent<GridCommandButton>(7);
            commands.AddAttribute(8, "Command", "Save");
            commands.AddAttribute(9, "Icon", FontIcon.Save);
            commands.AddAttribute(10, "ShowInEdit", true);
            commands.CloseComponent();

            commands.OpenComponent<GridCommandButton>(11);
            commands.AddAttribute(12, "Command", "Edit");
            commands.AddAttribute(13, "Icon", FontIcon.Pencil);
            commands.CloseComponent();
        }));
        columns.CloseComponent();
    }

    protected override void OnInitialized()
    {
        base.OnInitialized();

        ConfigurationTypes = EnumHelper.GetDescriptionsList<ConfigurationType>();

        StateHasChanged();
    }

    private void CreateHandler(GridCommandEventArgs args)
    {
        // The new item is appended to the list the parent passed in, which is the same object, so
        // the parent sees the added row.
        var item = (DinamikiProvoliFilterDto)args.Item;
        Filters.Add(item);
        StateHasChanged();
    }

    private void UpdateHandler(GridCommandEventArgs args)
    {
        var item = (DinamikiProvoliFilterDto)args.Item;
        // The stored row is found by ParameterName, so it is matched against the name the row
        // had when editing began.
        var originalItem = Filters.FirstOrDefault(f => f.ParameterName == EditedParameterName);

        // When editing is not allowed, these fields are not copied and only the default values
        // below can change.
        if (IsEditable)
        {
            originalItem.Required = item.Required;
            originalItem.Perigrafi = item.Perigrafi;
            originalItem.ParameterName = item.ParameterName;
            originalItem.TyposPediou = item.TyposPediou;
            originalItem.Order = item.Order;
        }

        // When pairs were loaded, the default values are rewritten. For selected keys [5, 2] and
        // pairs (2,"A"),(5,"B"), the descriptions become "A,B", following the order of the pairs
        // rather than the order of selection.
        if (ProepilegmeniTimiPairs != null)
        {
            originalItem.ProepilegmeniTimiPerigrafes = string.Join(",",
                ProepilegmeniTimiPairs.Where(p => SelectedProepilegmeniTimi.Contains(p.Key)).Select(p => p.Value)
                    .ToList());
            originalItem.ProepilegmeniTimi = FilterHelper.EnumerableToPropertyFilterValue(SelectedProepilegmeniTimi, false);

            // Clearing both makes the next edit start empty and hides the multiselect until
            // EditHandler loads pairs again.
            SelectedProepilegmeniTimi = null;
            ProepilegmeniTimiPairs = null;
        }

        StateHasChanged();
    }

    private async Task EditHandler(GridCommandEventArgs args)
    {
        var item = (DinamikiProvoliFilterDto)args.Item;
        // Stored before the await so that UpdateHandler can find the row by its original name.
        EditedParameterName = item.ParameterName;

        // The fetch runs only for catalogue-item fields that have a source URL; otherwise the
        // pairs keep their current value.
        if (item.TyposPediou == ConfigurationType.StoixeioKatalogou && !string.IsNullOrEmpty(item.UrlPigisDedomenon))
        {
            // The selection is seeded from the stored value before fetching, so the multiselect
            // opens showing the current defaults.
            SelectedProepilegmeniTimi = FilterHelper.GetFilterListFromValue<int>(item.ProepilegmeniTimi);
            ProepilegmeniTimiPairs = await DinamikesProvolesHttpService.GetDynamicFilterData(item.UrlPigisDedomenon);
        }

        StateHasChanged();
    }

    private void DeleteHandler(GridCommandEventArgs args)
    {
        var item = (DinamikiProvoliFilterDto)args.Item;
        Filters.Remove(item);
        StateHasChanged();
    }

    private void CancelHandler(GridCommandEventArgs args)
    {
        // Drops the loaded pairs and the selection so that nothing carries into the next edit.
        // EditedParameterName is overwritten by the next EditHandler call.
        SelectedProepilegmeniTimi = null;
        ProepilegmeniTimiPairs = null;
    }
}
