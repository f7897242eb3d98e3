/*
 * A generic Blazor grid component on top of the Telerik grid, extending BaseList with parameters
 * for columns, selection, Excel export, paging, virtualization and row commands. On initialization
 * it rejects unsupported parameter combinations before the base initialization runs. When data
 * comes from the backend, loading a subset is handed to the parent's OnLoadSubset callback.
 * Selection results go back through SelectionCompleted, either as the current selection or as
 * every filtered row read in one page.
 */
using Microsoft.AspNetCore.Components;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;

public partial class EgDataTable<TItemDto> : BaseList<TItemDto>
{
    [Parameter]
    public EventCallback OnLoadSubset { get; set; }
    
    [Parameter]
    public RenderFragment? GridColumnsFragment { get; set; }
    
    [Parameter]
    public RenderFragment? LabelsFragment { get; set; }
    
    [Parameter]
    public RenderFragment? SelectionLeftSideFragment { get; set; }

    [Parameter]
    public bool ExcelExportEnabled { get; set; }
    
    [Parameter]
    public string ExcelExportFileName { get; set; }

    [Parameter]
    public GridSelectionMode GridSelectionMode { get; set; } = GridSelectionMode.None;
    
    [Parameter]
    public EventCallback<IEnumerable<TItemDto>> SelectionCompleted { get; set; }
    
    [Parameter]
    public bool SelectionCompletedEnabled { get; set; } = true;
    
    [Parameter]
    public bool Filterable { get; set; }
    
    [Parameter]
    public bool Groupable { get; set; }
    
    [Parameter]
    public string Class { get; set; }
    
    [Parameter]
    public string Height { get; set; }
    
    [Parameter]
    public bool Pageable { get; set; } = true;

    [Parameter]
    public bool Sortable { get; set; } = true;

    [Parameter]
    public bool Resizable { get; set; } = true;

    [Parameter]
    public bool Reorderable { get; set; } = true;

    [Parameter]
    public bool Selectable { get; set; }

    [Parameter]
    public bool Multiple { get; set; }

    [Parameter]
    public bool ShowSelectColumn { get; set; }

    [Parameter]
    public EventCallback OnShowKrimenesStilesClicked { get; set; }
    
    [Parameter]
    public EventCallback OnExportExcelClicked { get; set; }
    
    [Parameter]
    public bool IsExcelExporting { get; set; }
    
    [Parameter]
    public Action<GridRowRenderEventArgs>? OnRowRender { get; set; }

    [Parameter]
    public bool VirtualizationEnabled { get; set; }

    [Parameter]
    public Action<GridCommandEventArgs>? OnUpdate { get; set; }

    [Parameter]
    public Action<GridCommandEventArgs>? OnDelete { get; set; }

    [Parameter]
    public Action<GridCommandEventArgs>? OnCreate { get; set; }
    
    protected override void OnInitialized()
    {
        // Validation runs first, so an invalid parameter combination throws before the base class
        // initializes anything.
        _ApplyParameterValidations();
        
        base.OnInitialized();
    }

    public override async Task LoadSubset()
    {
        // Both conditions are needed; in every other case nothing is fetched, so IsLoading is
        // cleared here to end the loading state.
        if (GetDataFromBackend && OnLoadSubset.HasDelegate)
            await OnLoadSubset.InvokeAsync();
        else
            IsLoading = false;
    }
    
    private void _ApplyParameterValidations()
    {
        // Backend data excludes filtering and grouping, and virtualization requires backend data
        // and paging; for example, VirtualizationEnabled with Pageable false throws at the third
        // check.
        if (GetDataFromBackend && (Filterable || Groupable))
            throw new Exception($"Filtering and Grouping is supported not yet supported for when getting Data from Backend");

        if (VirtualizationEnabled && !GetDataFromBackend)
            throw new Exception($"Virtualization is not yet supported for server called data");

        if (VirtualizationEnabled && !Pageable)
            throw new Exception($"Virtualization can only work properly with pageable data by telerik's design");
    }

    private async Task CompleteSelectionClicked()
    {
        // SelectedItems is passed as it stands, even when empty.
        await SelectionCompleted.InvokeAsync(SelectedItems);
    }

    private async Task OnSelectAllResultsAndCompleteClicked()
    {
        // The selection is emptied, and the page size becomes the filtered row count so that a
        // single page holds every filtered row; with FilteredLength 250, page 1 is requested with
        // size 250.
        SelectedItems = new List<TItemDto>();
        SubsetRequest.Length = 0;
        SelectedPageSize = Subset.FilteredLength;

        var e = new DataSourceRequest
        {
            Page = 1,
            PageSize = SelectedPageSize
        };
        await ReadItems(new GridReadEventArgs(e));
        
        // Subset.Data as it stands after the read is passed, not SelectedItems, which was emptied
        // above.
        await SelectionCompleted.InvokeAsync(Subset.Data);
    }
}
