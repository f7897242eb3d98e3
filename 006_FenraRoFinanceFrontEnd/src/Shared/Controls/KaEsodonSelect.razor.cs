/*
 * Dropdown control for choosing a KaStorageModel, keyed by a long id with a string code.
 * GetDataAsync fills Items from the data service, falls back to the HTTP service, and writes what
 * it gets back to the data service. SetValuesAsync then matches the selection against Items and
 * reports it through the bound callbacks.
 */
using FenraRo.Core.Statics;
using FenraRo.Finance.Core.Abstractions.Proypologismos.KAEsodon;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Sotsera.Blazor.Toaster;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using Telerik.Blazor;

namespace FenraRo.Finance.FrontEnd.Shared.Controls
{
    public partial class KaEsodonSelect : AbstractSelect<KaStorageModel, long, string>
    {
        [Inject]
        private KaEsodonDataService dataSrv { get; set; } = default!;
        [Inject]
        private Services.Http.KaEsodonHttpService apiSrv { get; set; } = default!;
        [Parameter]
        public EventCallback<ICollection<KaStorageModel>> KaCollected { get; set; }
        [Parameter]
        public bool AllowEdit { get; set; } = false;
        /// <summary>
        /// Item is looked up by Id when it is positive, otherwise by comparing Perigrafi with Ka,
        /// so Perigrafi carries the Ka code, not the item's description. The change callbacks fire
        /// only when a match is found.
        /// </summary>
        public async override Task SetValuesAsync(KaStorageModel? item = null)
        {
            if (item != null)
            {
                Id = item.KaId;
                Perigrafi = item.Ka;
            }
            if (Id > 0)
            {
                Item = Items?.FirstOrDefault(x => x.KaId == Id) ?? null;
            }
            else if (!string.IsNullOrEmpty(Perigrafi))
            {
                Item = Items?.FirstOrDefault(x => x.Ka == Perigrafi) ?? null;
            }
            if (Item != null)
            {
                await IdChanged.InvokeAsync(Item.KaId);
                await PerigrafiChanged.InvokeAsync(Item.Ka);
                await OnItemSelected.InvokeAsync(Item);
            }
            StateHasChanged();
        }
        public async override Task GetDataAsync()
        {
            IsLoading = true;
            StateHasChanged();
            // When the data service returns entries, KaCollected is raised with them and the
            // method returns before the API is called.
            Items = await dataSrv.GetAsync();
            if (Items?.Any() ?? false)
            {
                await KaCollected.InvokeAsync(Items);
                return;
            }
            // Reached only when the data service had nothing. The API result is mapped and stored,
            // so the next load is served by the data service.
            var response = await apiSrv.GetAll();
            if (response != null && response.Any())
            {
                Items = response.Select(x => new KaStorageModel()
                {
                    KaId = x.ID,
                    Ka = x.KA,
                    Perigrafi = x.AnalitikiPerigrafi,
                }).ToList();
                await dataSrv.SetAsync(Items);
                await KaCollected.InvokeAsync(Items);
            }
            IsLoading = false;
            StateHasChanged();
        }
        public override async Task OnValueChangedAsync(KaStorageModel? item)
        {
            await DDAnimationContainer.ToggleAsync();
            await SetValuesAsync(item);
        }
    }
}
