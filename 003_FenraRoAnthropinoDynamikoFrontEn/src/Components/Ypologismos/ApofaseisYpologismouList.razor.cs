/*
 * Shows the calculation decisions for one personnel calculation in a grid that can be filtered by
 * decision type. On initialization the component loads the decision-type pairs for the combo box,
 * then takes its rows either from the supplied list or, if none is given, from the HTTP service by
 * calculation id. All rows are kept in one collection and the grid binds to a second, filtered
 * copy. Choosing a type in the combo box rebuilds that copy, and clearing the box restores every
 * row. The markup is written by hand in BuildRenderTree instead of a .razor template.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

[Layout(typeof(LayoutChooser))]
public class ApofaseisYpologismouList : ComponentBase
{
    [Parameter]
    public int YpologismosProsopikouId { get; set; }

    [Parameter]
    public List<ApofasiYpologismouDto> ApofaseisYpologismou { get; set; }

    /// <summary>
    /// Holds the full, unfiltered rows. It is the only source the filter reads from.
    /// </summary>
    public ObservableCollection<ApofasiYpologismouDto> GridObservableData { get; set; } = new();
    /// <summary>
    /// The collection the grid is bound to. Filtering replaces it with a new instance rather than
    /// changing it in place.
    /// </summary>
    public ObservableCollection<ApofasiYpologismouDto> FilteredGridObservableData { get; set; } = new();

    [Inject]
    public YpologismosHttpService YpologismosHttpService { get; set; }


    [Inject]
    public PairsProsopikoHttpService PairsHttpService { get; set; }

    /// <summary>
    /// True only while the fetch in OnInitializedAsync is pending. It is passed to EgLoader.
    /// </summary>
    public bool IsLoading { get; set; }
    
    public List<Pair<int, string>> ApofasiYpologismouTypePairs { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // The pairs are awaited before the rows are loaded, so both requests run one after the
        // other.
        ApofasiYpologismouTypePairs = await PairsHttpService.GetEnumPairs(nameof(ApofasiYpologismouType));

        if (ApofaseisYpologismou != null)
        {
            GridObservableData = new ObservableCollection<ApofasiYpologismouDto>(ApofaseisYpologismou);

        }
        else
        {
            // Blazor can render while the fetch below is awaited, so the loader is visible during
            // that wait.
            IsLoading = true;
            var apofaseis = await YpologismosHttpService.GetApofaseisYpologismou(YpologismosProsopikouId);
            GridObservableData = new ObservableCollection<ApofasiYpologismouDto>(apofaseis);
            IsLoading = false;
        }
        
        // Starts the filtered view as a copy of every row, so the grid shows all decisions until a
        // type is picked.
        FilteredGridObservableData = new ObservableCollection<ApofasiYpologismouDto>(GridObservableData);
    }

    /// <summary>
    /// A null id, sent when the combo box is cleared, restores all rows. Otherwise the id is cast
    /// to the enum: for example, 2 keeps only the rows whose type has the underlying value 2.
    /// </summary>
    void OnTyposApofasisFilterChanged(int? typosId)
    {

        FilteredGridObservableData = typosId.HasValue 
            ? new ObservableCollection<ApofasiYpologismouDto>(GridObservableData.Where(t => t.ApofasiYpologismouType == (ApofasiYpologismouType)typosId)) 
            : new ObservableCollection<ApofasiYpologismouDto>(GridObservableData);
    }

    /// <summary>
    /// Sequence numbers are fixed literals. Each must stay tied to its source position, so that
    /// Blazor's diffing can match frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "section");
        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "card my-0");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "card-body");

        builder.OpenElement(5, "section");
        builder.AddAttribute(6, "class", "row mb-1");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "form-group col-12");
        builder.AddMarkupContent(9, "<label>Τύπος Απόφασης</label>");
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(10);
        builder.AddAttribute(11, "Class", "w-100");
        builder.AddAttribute(12, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(13, "Data", ApofasiYpologismouTypePairs);
        builder.AddAttribute(14, "ValueField", "Key");
        builder.AddAttribute(15, "TextField", "Value");
        // Because the callback is created with this component as its receiver, the component
        // re-renders after the filter handler runs and the grid picks up the new collection.
        builder.AddAttribute(16, "ValueChanged", EventCallback.Factory.Create<int?>(this, val => OnTyposApofasisFilterChanged(val)));
        builder.AddAttribute(17, "Placeholder", "Επιλογή...");
        builder.AddAttribute(18, "Filterable", true);
        builder.AddAttribute(19, "ClearButton", true);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<EgLoader>(21);
        builder.AddAttribute(22, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenComponent<EgDataTable<ApofasiYpologismouDto>>(24);
        // Passes false here, and the rows come from FilteredGridObservableData on the next line.
        builder.AddAttribute(25, "GetDataFromBackend", false);
        builder.AddAttribute(26, "GridObservableData", FilteredGridObservableData);
        builder.AddAttribute(27, "GridColumnsFragment", (RenderFragment)(columns =>
        {
            columns.OpenComponent<GridColumn>(28);
            columns.AddAttribute(29, "Title", "Εργαζόμενος");
            columns.AddAttribute(30, "Field", "ErgazomenosPerigrafi");
            columns.AddAttribute(31, "Width", "350px");
            columns.AddAttribute(32, "Template", (RenderFragment<object>)(context => cell =>
            {
                // The grid hands each row over as object. The as cast yields null for any other
                // type.
                var apofasi = context as ApofasiYpologismouDto;
                cell.OpenComponent<ErgazomenosNavigation>(33);
                cell.AddAttribute(34, "ErgazomenosId", (int?)apofasi.ErgazomenosId);
                cell.AddAttribute(35, "Text", apofasi.ErgazomenosPerigrafi);
                cell.CloseComponent();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(37);
            columns.AddAttribute(38, "Title", "Τύπος");
            columns.AddAttribute(39, "Field", "ApofasiYpologismouType");
            columns.AddAttribute(40, "Template", (RenderFragment<object>)(context => cell =>
            {
                var apofasi = context as ApofasiYpologismouDto;
                cell.OpenElement(41, "div");
                cell.AddAttribute(42, "class", "d-flex");
                // Shows the enum's description text instead of its member name.
                cell.AddContent(43, EnumHelper.GetDescription(apofasi.ApofasiYpologismouType));
                cell.CloseElement();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(45);
            columns.AddAttribute(46, "Title", "Αρ. Απόφασης");
            columns.AddAttribute(47, "Field", "ApofasiArithmos");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(49);
            columns.AddAttribute(50, "Title", "Ημ. Απόφασης");
            columns.AddAttribute(51, "Field", "ImerominiaApofasis");
            columns.AddAttribute(52, "Template", (RenderFragment<object>)(context => cell =>
            {
                var apofasi = context as ApofasiYpologismouDto;
                cell.OpenElement(53, "div");
                cell.AddAttribute(54, "class", "d-flex justify-content-center");
                // ToShortDateString formats the date in the current culture.
                cell.AddContent(55, apofasi.ImerominiaApofasis.ToShortDateString());
                cell.CloseElement();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(57);
            columns.AddAttribute(58, "Title", "Αρ. Πρωτοκόλλου");
            columns.AddAttribute(59, "Field", "ProtokolloArithmos");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(61);
            columns.AddAttribute(62, "Title", "Ημ. Πρωτοκόλλου");
            columns.AddAttribute(63, "Field", "ProtokolloImerominia");
            columns.AddAttribute(64, "Template", (RenderFragment<object>)(context => cell =>
            {
                var apofasi = context as ApofasiYpologismouDto;
                cell.OpenElement(65, "div");
                cell.AddAttribute(66, "class", "d-flex justify-content-center");
                // The protocol date is nullable. A null value leaves the cell empty instead of
                // throwing.
                cell.AddContent(67, apofasi.ProtokolloImerominia?.ToShortDateString());
                cell.CloseElement();
            }));
            columns.CloseComponent();
        }));
        builder.CloseComponent();

        // Closes the card-body div, the card div and the outer section opened at the start, in
        // reverse order.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
