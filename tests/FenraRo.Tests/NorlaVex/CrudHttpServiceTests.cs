/*
 * Runs CrudHttpService against a back end on an in-process test server. A small subclass points
 * the generic service at api/Items, and a factory hands CrudHttpClient the test server's client. A
 * service provider supplies a toaster that records every message. The tests create, update,
 * search, read and delete records through the service, then check the results and the exact
 * sequence of toasts the calls raised.
 */
using StubBackEnd = FenraRo.BackEnd.Stub.BackEnd;
using FenraRo.Blazor.NorlaVex.Services;
using FenraRo.Core.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Sotsera.Blazor.Toaster;
using Xunit;

namespace FenraRo.Tests.NorlaVex;

/// <summary>
/// A CrudHttpService as a screen uses it, against the stand-in back end.
/// </summary>
public class CrudHttpServiceTests : IAsyncLifetime
{
    /// <summary>
    /// The record sent through the routes: an int-keyed entity with one text field, which the
    /// search below filters on.
    /// </summary>
    public class ItemDto : EntityDto<int>
    {
        public string Perigrafi { get; set; }
    }

    private class ItemsService : CrudHttpService<ItemDto, int>
    {
        /// <summary>
        /// Setting baseUrl in the constructor sends every call of the base class under api/Items.
        /// </summary>
        public ItemsService(CrudHttpClient client, IServiceProvider sp) : base(client, sp) => baseUrl = "api/Items";
    }

    /// <summary>
    /// Returns the same client whatever name is asked for, so all of CrudHttpClient's requests
    /// reach the test server.
    /// </summary>
    private class Clients : IHttpClientFactory
    {
        public HttpClient Client;
        public HttpClient CreateClient(string name) => Client;
    }

    private WebApplication _backEnd;
    private ItemsService _service;
    /// <summary>
    /// Records every toast a test raises; a new instance per test keeps the sequence checked below
    /// free of other tests' toasts.
    /// </summary>
    private readonly ShownToasts _toaster = new();

    public async Task InitializeAsync()
    {
        _backEnd = StubBackEnd.Create([], b => b.WebHost.UseTestServer());
        await _backEnd.StartAsync();
        var sp = new ServiceCollection().AddSingleton<IToaster>(_toaster).BuildServiceProvider();
        var client = new CrudHttpClient(new Clients { Client = _backEnd.GetTestClient() }, NullLogger<CrudHttpClient>.Instance, null);
        _service = new ItemsService(client, sp);
    }

    public async Task DisposeAsync() => await _backEnd.DisposeAsync();

    [Fact]
    public async Task Records_are_created_searched_updated_and_deleted_through_the_crud_routes()
    {
        // Create returns the stored record; its Id is used for the update, the search, the read
        // and the delete.
        var first = await _service.Create(new ItemDto { Perigrafi = "Άδεια" });
        await _service.Create(new ItemDto { Perigrafi = "Μετάθεση" });
        first.Perigrafi = "Άδεια μητρότητας";
        await _service.Update(first);

        // The word searched for appears only in the updated description, so exactly one record
        // matches and RecordsFiltered is 1.
        var found = await _service.GetFullSubset(new SearchPagingDto
        {
            Start = 0, Length = 10, SearchColumns = new() { new("Perigrafi", "μητρότητας") }, Orders = new()
        });
        Assert.Equal(1, found.RecordsFiltered);
        Assert.Equal(first.Id, Assert.Single(found.Data).Id);
        Assert.Equal("Άδεια μητρότητας", (await _service.GetById<ItemDto>(first.Id)).Perigrafi);

        await _service.Delete(first.Id);

        // Reading a deleted id yields null instead of throwing, and raises the error toast
        // asserted next.
        Assert.Null(await _service.GetById<ItemDto>(first.Id));
        // Two creates, the update and the delete give four successes; the error comes from the
        // read after the delete. The search and the read before the delete add none.
        Assert.Equal(new[] { "success", "success", "success", "success", "error" }, _toaster.Toasts.Select(t => t.Type));
        Assert.Equal($"Δεν βρέθηκε η εγγραφή {first.Id}", _toaster.Toasts.Last().Message);
    }

    [Fact]
    public async Task Id_zero_asks_for_a_new_record_with_default_values()
    {
        // Id 0 is not looked up as a stored record: it yields a new object and raises no toast.
        var item = await _service.GetById<ItemDto>(0);

        Assert.NotNull(item);
        Assert.Empty(_toaster.Toasts);
    }
}
