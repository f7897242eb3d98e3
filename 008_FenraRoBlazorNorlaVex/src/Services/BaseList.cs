/*
 * Base class for Blazor list pages whose Telerik grid fetches each page from the server. The
 * grid's read event lands in ReadItems, which writes the grid request into the shared
 * SearchPagingDto: the start offset, the sort orders and the pruned search columns. It then awaits
 * the derived class's LoadData and hands FilteredSortedResponseDto's rows and filtered count back
 * to the grid. The filter, clear and page-size handlers change SearchPagingDto and then push a
 * grid state set to page 1 through SetStateAsync.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;
using Microsoft.Extensions.Logging;
using FenraRo.Core.Models;
using FenraRo.Core.Models.Http;
using System.Linq.Expressions;

namespace FenraRo.Blazor.NorlaVex.Services
{
    public abstract class BaseList<T> : ComponentBase
    {
        [Inject]
        public ILogger<BaseList<T>> Logger { get; set; }
        /// <summary>
        /// Shared query object. Start and Length page it, SearchColumns and Orders filter and sort
        /// it, and implementations of LoadData read it.
        /// </summary>
        public SearchPagingDto SearchPagingDto;
        public bool IsLoading { get; set; } = false;
        public int PageSize { get; set; } = 10;
        public TelerikGrid<T> Grid { get; set; }
        /// <summary>
        /// The first entry, 10, also seeds the initial Length in the constructor.
        /// </summary>
        public List<int> PageSizes = new List<int>() { { 10 }, { 25 }, { 50 }, { 100 } };
        /// <summary>
        /// ReadItems reads Data and RecordsFiltered from this after LoadData finishes, so LoadData
        /// is expected to leave the server result here.
        /// </summary>
        protected virtual FilteredSortedResponseDto<T> FilteredSortedResponseDto { get; set; }

        protected BaseList()
        {
            SearchPagingDto = new SearchPagingDto {
                Start = 0,
                Length = PageSizes[0],
                SearchColumns = new List<SearchColumnT>(),
                Orders = new List<OrderT>()
            };
            

            FilteredSortedResponseDto = new FilteredSortedResponseDto<T>();
        }

        /// <summary>
        /// Implementations query with SearchPagingDto and store the result in
        /// FilteredSortedResponseDto. ReadItems awaits this before reading that result.
        /// </summary>
        protected abstract Task LoadData();

        /// <summary>
        /// Replaces every current search column with the ones given rather than merging them, then
        /// moves the grid back to page 1.
        /// </summary>
        protected async void OnFiltersChanged(params SearchColumnT[] propertyFilters)
        {
            try
            {
                var state = Grid.GetState();
                SearchPagingDto.SearchColumns = propertyFilters.ToList();
                state.Page = 1;
 
                await Grid.SetStateAsync(state);
            }
            catch (Exception e)
            {
            } 

        }
        protected async void OnFiltersCleared()
        {
            try
            {
                var state = Grid.GetState();
                SearchPagingDto.SearchColumns = new List<SearchColumnT>();
                state.Page = 1;
 
                await Grid.SetStateAsync(state);
            }
            catch (Exception e)
            {
            } 
        }
        /// <summary>
        /// Only Length on the DTO takes the new PageSize. The Start offset in ReadItems is still
        /// computed from the grid request's own PageSize.
        /// </summary>
        protected async void OnPageSizeChanged()
        {
            try
            {
                var state = Grid.GetState();
                SearchPagingDto.Length = PageSize;
                state.Page = 1;
                await Grid.SetStateAsync(state);
            }
            catch (Exception e)
            {
            }

        }

        /// <summary>
        /// Works only on SearchPagingDto.SearchColumns: it keeps entries whose Value is not null,
        /// empty or whitespace. If there are no columns, the list is left as it is.
        /// </summary>
        protected void HandleFilters(IList<IFilterDescriptor> DataSourceFilters)
        {
            var searchColumns = new List<SearchColumnT>();
            if (DataSourceFilters.Any()){ }
                

            if (SearchPagingDto.SearchColumns.Any())
            {
                foreach(var searchColumn in SearchPagingDto.SearchColumns)
                {
                    if (!String.IsNullOrWhiteSpace(searchColumn.Value))
                        searchColumns.Add(searchColumn);
                }
                SearchPagingDto.SearchColumns = searchColumns;
            }
        }
        /// <summary>
        /// Maps each grid sort to an OrderT, where Descending becomes "DESC" and anything else
        /// "ASC". When the grid sends no sorts, the previous Orders are kept.
        /// </summary>
        protected void HandleSorts(IList<SortDescriptor> sorts)
        {
            List<OrderT> orders = new List<OrderT>();
            if (sorts.Any())
            {
                foreach (var sort in sorts)
                {
                    string dir = (sort.SortDirection == ListSortDirection.Descending) ? "DESC" : "ASC";
                    OrderT column = new OrderT
                    {
                        ColumnName = sort.Member,
                        Dir = dir
                    };
                    orders.Add(column);
                }
                SearchPagingDto.Orders = orders;
            }


        }
        public async Task ReadItems(GridReadEventArgs args)
        {
            DataSourceRequest request = args.Request;
            // Page numbers from the grid start at 1. Page 3 with PageSize 25 gives Start (3-1)*25
            // = 50.
            SearchPagingDto.Start = (request.Page - 1) * request.PageSize;
            // Sorts and filters must be set before LoadData runs, because LoadData reads them from
            // SearchPagingDto.
            HandleSorts(request.Sorts);
            HandleFilters(request.Filters);


            await LoadData();

            args.Data = FilteredSortedResponseDto.Data.ToList();
            // Total is the filtered count, so the pager counts only the rows that match the
            // filters.
            args.Total = FilteredSortedResponseDto.RecordsFiltered;
        }

     

        
   

    }
}
