using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using Microsoft.AspNetCore.Components;

namespace FenraRo.Finance.FrontEnd.Shared.Controls
{
    /// <summary>
    /// Pick list of the professions, from the cache first and from the server when it is empty.
    /// </summary>
    public partial class EpaggelmaSelect : AbstractSelect<EpaggelmaDto, int?, string>
    {
        [Inject]
        private EpaggelmataDataService dataSrv { get; set; } = default!;
        [Inject]
        private EpaggelmataHttpService apiSrv { get; set; } = default!;

        /// <summary>
        /// Selects the given profession, or the one that the bound Id or Perigrafi names; reports
        /// nothing when neither names one.
        /// </summary>
        public override async Task SetValuesAsync(EpaggelmaDto item = null)
        {
            item ??= Items?.FirstOrDefault(x => (Id.HasValue && x.Id == Id) || (Perigrafi != null && x.Perigrafi == Perigrafi));
            if (item != null)
            {
                await SelectAsync(item);
            }
        }

        /// <summary>
        /// Takes the picked profession (null when the choice is cleared) and reports it.
        /// </summary>
        private async Task SelectAsync(EpaggelmaDto item)
        {
            Item = item;
            Id = Item?.Id;
            Perigrafi = Item?.Perigrafi;
            await Task.WhenAll(
                PerigrafiChanged.InvokeAsync(Perigrafi),
                IdChanged.InvokeAsync(Id),
                OnItemSelected.InvokeAsync(Item));
        }

        public override async Task GetDataAsync()
        {
            Items = dataSrv.Get();
            if (Items?.Any() == true)
            {
                return;
            }
            var response = await apiSrv.GetAll();
            if (response?.Any() == true)
            {
                Items = dataSrv.Set(response);
            }
        }
    }
}
