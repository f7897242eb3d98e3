/*
 * Dropdown control for choosing a KatigoriaOfeiletiDto by nullable int id or by description.
 * GetDataAsync takes the categories from the data service, else from the HTTP service, and stores
 * them back. SetValue and SetValuesAsync match the selection against Items and report it through
 * the bound callbacks.
 */
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using System.Diagnostics.CodeAnalysis;

namespace FenraRo.Finance.FrontEnd.Shared.Controls
{
    public partial class KatigoriesOfeilethSelect : AbstractSelect<KatigoriaOfeiletiDto, int?, string>
    {
        [Inject]
        OfeiletesDataService dataSrv { get; set; } = default!;
        [Inject]
        Services.Http.OfeiletesHttpService apiSrv { get; set; } = default!;

        /// <summary>
        /// Blocks on SetValuesAsync so callers can set the selection synchronously. A null id
        /// clears Id, Perigrafi and Item first, so SetValuesAsync has nothing to match and raises
        /// no callbacks.
        /// </summary>
        public void SetValue(int? id)
        {
            if (id != default)
            {
                var item = Items?.FirstOrDefault( x => x.Id == id);
                SetValuesAsync(item).GetAwaiter().GetResult();
            }
            else
            {
                Id = null;
                Perigrafi = null;
                Item = null;
                SetValuesAsync(null).GetAwaiter().GetResult();
            }
        }
        public override async Task SetValuesAsync(KatigoriaOfeiletiDto item = null)
        {
            if (item != null)
            {
                Id = item.Id;
                Perigrafi = item.Perigrafi;
            }
            if (Id.HasValue || !string.IsNullOrWhiteSpace(Perigrafi))
            {
                // Only entries with a positive Id count. The first one in list order that matches
                // either the Id or the description wins, and Id and Perigrafi are overwritten from
                // it. An unmatched value therefore clears both, and the callbacks fire with nulls.
                Item = Items?.Where(x => x.Id > 0).FirstOrDefault(x => (Id.HasValue && x.Id == Id.Value) || x.Perigrafi == Perigrafi);
                Id = Item?.Id;
                Perigrafi = Item?.Perigrafi;
                // The three callbacks are started together and awaited as a group, not one after
                // another.
                await Task.WhenAll(
                    PerigrafiChanged.InvokeAsync(Perigrafi),
                    IdChanged.InvokeAsync(Id),
                    OnItemSelected.InvokeAsync(Item));
            }
            StateHasChanged();
        }
        public override async Task GetDataAsync()
        {
            IsLoading = true;
            StateHasChanged();
            Items = dataSrv.GetKatigories();
            if (Items?.Any() ?? false)
            {
                AddNullOption();
                return;
            }
            var response = await apiSrv.GetKatigories();
            if (response?.Any() ?? false)
            {
                Items = response;
                AddNullOption();
                dataSrv.SetKatigories(Items);
            }
            IsLoading = false;
            StateHasChanged();
        }
        /// <summary>
        /// Left empty, so no blank entry is added to Items after loading.
        /// </summary>
        public override void AddNullOption()
        {
        }
    }
}
