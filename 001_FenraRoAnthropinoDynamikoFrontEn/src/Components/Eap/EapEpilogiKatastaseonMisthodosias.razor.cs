/*
 * Lets the user pick payroll calculations and adds them to a given EAP file. OnInitialized builds
 * two fixed state lists and turns them into initial PropertyFilters on Katastasi and KatastasiEap.
 * The render passes those lists to YpologismosMisthodosiasList in select mode with its state
 * filter disabled. When a selection arrives, a non-empty one is sent as a single request through
 * EapArcheiaHttpService and the parent is told true. An empty one raises a warning toast and the
 * parent is told false.
 */
#pragma warning disable 1591

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Eap
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Routing;
    using Microsoft.JSInterop;
    using Telerik.Blazor;
    using Telerik.Blazor.Components;
    using AnthropinoDynamiko.DomainLogic;
    using AnthropinoDynamiko.Abstractions;
    using AnthropinoDynamiko.FrontEnd.Shared;
    using AnthropinoDynamiko.FrontEnd.Shared.Controls;
    using AnthropinoDynamiko.MisthodosiaApp.DataModel;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Json;
    using System.Threading.Tasks;
    using System;
    using AnthropinoDynamiko.FrontEnd.OrganogrammaApp;
    using AnthropinoDynamiko.DataModel;
    using AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;
    using AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
    using AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

    [Layout(typeof(AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
    public class EapEpilogiKatastaseonMisthodosias : ComponentBase
    {
        [Parameter]
        public bool IsADekapenthimero { get; set; }

        [Parameter]
        public EapArcheioDto ArcheioEap { get; set; }

        [Parameter]
        public EventCallback<bool> EpilogiKatastaseonMisthodosiasCompleted { get; set; }

        /// <summary>
        /// Starts true so the loader shows until OnInitialized clears it.
        /// </summary>
        private bool IsLoading = true;

        public virtual List<PropertyFilter> InitialFiltersKatastaseis { get; set; } = new List<PropertyFilter>();

        [Inject]
        public EapArcheiaHttpService ArcheiaEapHttpService { get; set; }

        [Inject]
        public Sotsera.Blazor.Toaster.IToaster Toaster { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The loader is drawn on every render, ahead of the list, and the list is rendered
            // whatever IsLoading holds.
            builder.OpenComponent<EgLoader>(0);
            builder.AddAttribute(1, "IsLoading", IsLoading);
            builder.CloseComponent();

            builder.OpenComponent<YpologismosMisthodosiasList>(2);
            builder.AddAttribute(3, "InitialFilters", InitialFiltersKatastaseis);
            builder.AddAttribute(4, "Mode", ComponentListMode.Select);
            builder.AddAttribute(5, "EnabledKatastaseisFilter", false);
            // These lists are assigned in OnInitialized, which runs before the first render, so
            // they are set by the time they are passed here.
            builder.AddAttribute(6, "KatastaseisFilters", defaultFiltersKatastasiYpologismouMisthodosias);
            builder.AddAttribute(7, "KatastaseisEapFilters", defaultFiltersKatastasiEap);
            builder.AddAttribute(8, "YpologismoiMisthodosiasSelected",
                EventCallback.Factory.Create<List<YpologismosMisthodosiasListDto>>(this, OnYpologismoiMisthodosiasSelected));
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // The same lists feed both the list parameters and the initial filters, so the two
            // stay consistent.
            defaultFiltersKatastasiYpologismouMisthodosias = new List<int> { 3, 5 };

            defaultFiltersKatastasiEap = new List<int> { 1, 2 };

            InitialFiltersKatastaseis.Add(new PropertyFilter("Katastasi", AnthropinoDynamiko.DataModel.FilterHelper.EnumerableToPropertyFilterValue(defaultFiltersKatastasiYpologismouMisthodosias)));

            InitialFiltersKatastaseis.Add(new PropertyFilter("KatastasiEap", AnthropinoDynamiko.DataModel.FilterHelper.EnumerableToPropertyFilterValue(defaultFiltersKatastasiEap)));

            IsLoading = false;
        }

        List<int> defaultFiltersKatastasiYpologismouMisthodosias;

        List<int> defaultFiltersKatastasiEap;

        protected async Task OnYpologismoiMisthodosiasSelected(List<YpologismosMisthodosiasListDto> SelectedItems)
        {
            if (SelectedItems.Any())
            {
                // Set before the await so the loader can show while the request is pending.
                IsLoading = true;
                // One request carries the file id and the Id of every selected row.
                var request = new AddYpologismousErgazomenonInEapArcheioRequest
                {
                    EapArcheioId = ArcheioEap.Id,
                    YpologismoiMisthodosiasIds = SelectedItems.Select(x => x.Id).ToList()
                };

                // If this call throws, IsLoading stays true and the completion callback is not
                // raised.
                await ArcheiaEapHttpService.AddYpologismousErgazomenonInEapArcheio(request);

                IsLoading = false;

                // Raised only after loading is cleared; true tells the parent that calculations
                // were added.
                await EpilogiKatastaseonMisthodosiasCompleted.InvokeAsync(true);
            }
            else
            {
                // Nothing is sent for an empty selection, and the parent gets false so it can tell
                // no data was inserted.
                Toaster.Warning("Δεν επιλέξατε καταστάσεις. Δεν θα γίνει εισαγωγή στοιχείων.");

                await EpilogiKatastaseonMisthodosiasCompleted.InvokeAsync(false);
            }
        }
    }
}
