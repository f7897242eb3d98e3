/*
 * Checks how BaseList turns a Telerik grid read into its SearchPagingDto and hands the loaded rows
 * back to the grid. A subclass replaces LoadData, so no HTTP call is made: it counts loads, keeps
 * what it was sent, and answers with fixed rows. The assertions then read what ReadItems put into
 * the request and into the grid's arguments.
 */
using FenraRo.Blazor.NorlaVex.Services;
using FenraRo.Core.Models;
using FenraRo.Core.Models.Http;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Xunit;

namespace FenraRo.Tests.NorlaVex;

public class BaseListTests
{
    /// <summary>
    /// Answers every load with two rows, 12 filtered out of 40 in total, so the filtered count can
    /// be told apart from the total.
    /// </summary>
    private class Rows : BaseList<int>
    {
        public int Loads;
        public SearchPagingDto SentOnLoad;

        protected override Task LoadData()
        {
            Loads++;
            SentOnLoad = SearchPagingDto;
            FilteredSortedResponseDto = new FilteredSortedResponseDto<int> { Data = new[] { 7, 8 }, RecordsTotal = 40, RecordsFiltered = 12 };
            return Task.CompletedTask;
        }
    }

    [Fact]
    public async Task Grid_read_sends_page_sorts_and_non_blank_filters_and_shows_the_filtered_count()
    {
        var list = new Rows();
        // The second filter's value is only a space, so it counts as blank and must not be sent.
        list.SearchPagingDto.SearchColumns = new List<SearchColumnT> { new("Eponymo", "Pap"), new("Onoma", " ") };
        // Page 3 at 25 rows per page starts at row (3 − 1) × 25 = 50, the Start checked below.
        var args = new GridReadEventArgs(new DataSourceRequest
        {
            Page = 3,
            PageSize = 25,
            Sorts = new List<SortDescriptor>
            {
                new() { Member = "Eponymo", SortDirection = ListSortDirection.Descending },
                new() { Member = "Onoma", SortDirection = ListSortDirection.Ascending }
            }
        });

        await list.ReadItems(args);

        Assert.Equal(1, list.Loads);
        Assert.Equal(50, list.SentOnLoad.Start);
        // Each sort becomes an order of column name and DESC or ASC, kept in the request's order.
        Assert.Equal(new[] { "Eponymo DESC", "Onoma ASC" }, list.SentOnLoad.Orders.Select(o => o.ColumnName + " " + o.Dir));
        Assert.Equal("Eponymo", Assert.Single(list.SentOnLoad.SearchColumns).ColumnName);
        Assert.Equal(new[] { 7, 8 }, args.Data.Cast<int>());
        // The grid's total is the filtered count, 12, not RecordsTotal's 40.
        Assert.Equal(12, args.Total);
    }

    [Fact]
    public async Task A_read_without_sorts_keeps_the_last_orders()
    {
        var list = new Rows();
        list.SearchPagingDto.Orders = new List<OrderT> { new() { ColumnName = "Eponymo", Dir = "DESC" } };

        // Page 1 gives a Start of (1 − 1) × 10 = 0. With no sorts in the request, the order set
        // beforehand must still be sent.
        await list.ReadItems(new GridReadEventArgs(new DataSourceRequest { Page = 1, PageSize = 10 }));

        Assert.Equal(0, list.SentOnLoad.Start);
        Assert.Equal("Eponymo", Assert.Single(list.SentOnLoad.Orders).ColumnName);
    }
}
