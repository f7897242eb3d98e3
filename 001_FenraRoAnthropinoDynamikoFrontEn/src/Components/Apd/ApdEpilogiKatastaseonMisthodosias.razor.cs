/*
 * Lets the user pick payroll calculations to add to an APD archive, first narrowing the list with
 * filters taken from that archive. OnInitialized builds InitialFilters from the archive's start
 * month, its contract types, its payroll groups and a fixed pair of calculation statuses, and
 * excludes calculations already in the archive. When a selection arrives,
 * OnYpologismoiMisthodosiasSelected sends the chosen ids to the server. It then reports through
 * EpilogiKatastaseonMisthodosiasCompleted: true after the ids are sent, false if nothing was
 * selected.
 */
using FenraRo.AnthropinoDynamiko.ApiClients.MisthodosiaApp;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Helpers;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.Core;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Apd
{
    [Microsoft.AspNetCore.Components.Layout(typeof(LayoutChooser))]
    public partial class ApdEpilogiKatastaseonMisthodosias
    {
        /// <summary>
        /// Calculation statuses offered by default; filled in OnInitialized with two
        /// YpologismosStatus values.
        /// </summary>
        private List<int> defaultFiltersKatastasiYpologismouMisthodosias;
        private List<int> defaultFiltersEidiSymvasis;
        private List<int> defaultOmadesYpologismouMisthodosias;
        /// <summary>
        /// Ids of calculations already linked to ApdArcheio, so the list does not offer them again.
        /// </summary>
        private List<int> excludedYpologismoi;

        [Microsoft.AspNetCore.Components.Parameter] public ApdArcheioDto ApdArcheio { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public Microsoft.AspNetCore.Components.EventCallback<bool> EpilogiKatastaseonMisthodosiasCompleted { get; set; }

        [Microsoft.AspNetCore.Components.Inject] public ApdArcheiaHttpService ArcheiaApdHttpService { get; set; }
        [Microsoft.AspNetCore.Components.Inject] public IToaster Toaster { get; set; }
        /// <summary>
        /// Filters handed to the list on first render; they are appended in OnInitialized, so any
        /// entries already in the list stay in front.
        /// </summary>
        public List<PropertyFilter> InitialFilters { get; set; } = new List<PropertyFilter>();
        bool IsLoading { get; set; }

        protected override void OnInitialized()
        {
            IsLoading = true;
            this.defaultFiltersKatastasiYpologismouMisthodosias = new List<int>() { (int)YpologismosStatus.Metaforesimi, (int)YpologismosStatus.Mi_Epikyri_Aprasdivoristos_Chronos_Misthodosias };
            // The archive keeps its contract types and groups in a stored filter form, which
            // ExtractListApoFiltroYpologismou turns back into int ids.
            this.defaultFiltersEidiSymvasis = ApdArcheio.EidiSymvasisIds.ExtractListApoFiltroYpologismou<int>();
            this.defaultOmadesYpologismouMisthodosias = ApdArcheio.OmadesMisthodosiasIds.ExtractListApoFiltroYpologismou<int>();
            this.excludedYpologismoi = ApdArcheio.YpologismoiMisthodosiasArxeiou.Select(ym => ym.YpologismosMisthodosiasId).ToList();


            this.InitialFilters.Add(new PropertyFilter("excludeIds", FilterHelper.EnumerableToPropertyFilterValue<int>(this.excludedYpologismoi)));
            // Limits the list to the first day of the archive's start month, written as
            // year-month-day with zero-padded month and day; a month outside 1 to 12 makes the
            // DateTime constructor throw.
            this.InitialFilters.Add(new PropertyFilter("minasPouPaeiApd", new DateTime(this.ApdArcheio.ApoEtos, this.ApdArcheio.ApoMina, 1).ToString("yyyy-MM-dd")));
            this.InitialFilters.Add(new PropertyFilter("Katastasi", FilterHelper.EnumerableToPropertyFilterValue<int>(this.defaultFiltersKatastasiYpologismouMisthodosias)));
            this.InitialFilters.Add(new PropertyFilter("eidiSymvasisIds", FilterHelper.EnumerableToPropertyFilterValue<int>(this.defaultFiltersEidiSymvasis)));
            this.InitialFilters.Add(new PropertyFilter("omadesYpologismouMisthodosiasIds", FilterHelper.EnumerableToPropertyFilterValue<int>(this.defaultOmadesYpologismouMisthodosias)));
            IsLoading = false;
            base.OnInitialized();
        }

        /// <summary>
        /// On an empty selection nothing is sent to the server: a warning toast is shown and the
        /// parent gets false. Otherwise the parent gets true only after the add request has been
        /// awaited.
        /// </summary>
        protected async Task OnYpologismoiMisthodosiasSelected(List<YpologismosMisthodosiasListDto> SelectedItems)
        {
            if (SelectedItems.Any())
            {
                IsLoading = true;
                // Only the archive id and the selected calculation ids go to the server; the rest
                // of each list row is dropped.
                var request = new AddYpologismousErgazomenonInApdArcheioRequest
                {
                    ApdArcheioId = ApdArcheio.Id,
                    YpologismoiMisthodosiasIds = SelectedItems.Select(x => x.Id).ToList()
                };

                await ArcheiaApdHttpService.AddYpologismousErgazomenonInApdArcheio(request);
                IsLoading = false;
                await EpilogiKatastaseonMisthodosiasCompleted.InvokeAsync(true);
            }
            else
            {
                Toaster.Warning("Δεν επιλέξατε καταστάσεις. Δεν θα γίνει εισαγωγή στοιχείων.");
                await EpilogiKatastaseonMisthodosiasCompleted.InvokeAsync(false);
            }
        }
    }
}
