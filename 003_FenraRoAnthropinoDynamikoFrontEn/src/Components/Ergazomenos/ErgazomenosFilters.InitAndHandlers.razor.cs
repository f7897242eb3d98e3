/*
 * Sets up an employee filter panel and handles its events. On initialization it adjusts the
 * view-mode toggles, adopts any organogramma filters passed in, and supplies a default report
 * entry if none is given. It then fills the organogramma filters before loading many lookup lists
 * at once. Filter handlers forward single changes through FilterChanged unless organogramma setup
 * is in progress. ClearFilters restores a default filter set, and action items either run their
 * own callback or post the current SubsetRequest as a form through JavaScript.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos 
{
    public partial class ErgazomenosFilters
    {
        protected override async Task OnInitializedAsync()
        {
            // Deselection runs before selection, so if "Πρόσθετα" was already the selected mode,
            // it is switched off and then back on, leaving it as the one selected button.
            if (SelectAdditionalFiltersByDefault)
            {
                // If SelectAdditionalFiltersByDefault is true, we do not want to show the first button as selected.
                ErgazomenoiFiltersViewModes.FirstOrDefault(s => s.IsSelected).IsSelected = false;
                ErgazomenoiFiltersViewModes.FirstOrDefault(s => s.Value == "Πρόσθετα").IsSelected = true;
            }

            // Filters supplied by the parent replace the component's own before
            // FillOrganogrammaFilters runs, so that step works on the supplied values.
            if (SelectedOrganogrammaFilters != null) 
            {
                OrganogrammaFilters = SelectedOrganogrammaFilters;
            }

            // A caller-supplied non-empty report list is kept as is; only a null or empty list
            // gets the single default employee-list print entry.
            if (Reports is null || !Reports.Any())
            {
                Reports = new List<ReportMenuItem>
                {
                    new ReportMenuItem
                    {
                        Section = "Εκτύπωση Λίστας Εργαζομένων",
                        Page = "/ProsopikoViewReports/ErgazomenoiList"
                    }
                };
            }

            // This is awaited before the task list below is built, and the list's calls only start
            // once it exists, so no lookup request begins until the organogramma filters are
            // filled.
            await FillOrganogrammaFilters();
            // Every load starts as its list element is created and they run concurrently; WhenAll
            // completes only when all have finished. If any fails, the awaited task faults, but
            // lists whose loads already succeeded stay assigned. The Oraria request reads
            // EidiOrariou at the moment it is built.
            await Task.WhenAll
            (
                new List<Task> 
                {
                    LoadList(lst => Fyla = lst, PairsHttpService.GetEnumPairs("Fylo")),
                    LoadList(lst => LogosApoktisisPairs = lst, PairsHttpService.GetEnumPairs("LogosApoktisisKlimakiouVathmou")),
                    LoadList(lst => Katastaseis = lst, PairsHttpService.GetEnumPairs("KatastasiErgazomenou")),
                    LoadList(lst => OikogeneiakiKatastasi = lst, PairsHttpService.GetEnumPairs("OikogeneiakiKatastasi")),
                    LoadList(lst => MeloiErgazomenou = lst, PairsHttpService.GetEnumPairs("MeloiErgazomenou")),
                    LoadList(lst => KatigoriaEkpaidefsis = lst, PairsHttpService.GetEnumPairs("KatigoriaEkpaidefsis")),
                    LoadList(lst => EidiApascholisis = lst, PairsHttpService.GetEnumPairs("EidosApascholisis")),
                    LoadList(lst => EidiErgazomenou = lst, PairsHttpService.GetEnumPairs("EidosErgazomenou")),
                    LoadList(lst => Oraria = lst, PairsHttpService.GetOrariaPairs(EidiOrariou)),
                    LoadList(lst => Etiketes = lst, PairsHttpService.GetEtiketes()),
                    LoadList(lst => Autodioikiseis = lst, PairsHttpService.GetAutodioikiseis()),
                    LoadList(lst => EidiSymvasis = lst, PairsHttpService.GetEidiSymvasisBaseCached()),
                    LoadList(lst => Klimakia = lst, YpologismosHttpService.GetAllUsedKlimakia()),
                    LoadList(lst => Vathmoi = lst, YpologismosHttpService.GetAllUsedVathmous()),
                    LoadList(lst => EksairesiApospasmenonTypes = lst, PairsHttpService.GetEnumPairs("EksairesiApospasmenonSelectionType")),
                    LoadList(lst => EntaksiApospasiFilters = lst, PairsHttpService.GetEnumPairs("ErgazomenosEntaksiApochorisiFilter")),
                    LoadList(lst => EidiTitlonSpoudon = lst.ToList(), CacheListsService.GetAllEidiTitlonSpoudonCached()),
                    LoadList(lst => EkpaideftikaIdrymata = lst.ToList(), CacheListsService.GetAllEkpaideftikaIdrymataCached()),
                    LoadList(lst => ForeisEpimorfosisDtoList = lst.ToList(), CacheListsService.GetAllForeisEpimorfosisCached()),
                    LoadList(lst => EidikoiTypoiTitlonGiaYpologismo = lst, PairsHttpService.GetEnumPairs("EidikosTyposTitlouGiaYpologismo")),
                    LoadList(lst => EcheiKseniGlossaFilters = lst, PairsHttpService.GetEnumPairs("EcheiKseniGlossaFilter")),
                    LoadList(lst => EcheiEpimorfoseisFilters = lst, PairsHttpService.GetEnumPairs("EcheiEpimorfoseisFilter")),
                    LoadList(lst => AitiologiesApochorisis = lst, PairsHttpService.GetAitiologiesApoxorisis())
                }
            );
        }

        /// <summary>
        /// Awaits the load and passes its result to the setter lambda, which lets one helper serve
        /// lists of any element type. Where a lambda calls ToList, the field receives a new list
        /// instance rather than the returned one.
        /// </summary>
        private async Task LoadList<TListType>(Action<List<TListType>> onloaded, Task<List<TListType>> loadMethod)
            => onloaded((await loadMethod));

        /// <summary>
        /// The item is stored before branching, so ExecuteAction can read it. When the item has its
        /// own OnItemClicked callback, that callback is invoked with null and no form is posted,
        /// and SelectedActionItem stays set.
        /// </summary>
        private async Task OnActionItemClicked(ActionMenuItem actionItem)
        {
            SelectedActionItem = actionItem;
            if (SelectedActionItem.OnItemClicked != null)
            {
                SelectedActionItem.OnItemClicked.Invoke(null);
            }
            else
            {
                await ExecuteAction();
            }
        }

        private async Task ExecuteAction()
        {
            // If action has sublist, it means it is not a navigation action, but rather a selection of another action
            if ((SelectedActionItem.SubSectionList != null))
            {
                return;
            }
            // The form values are rebuilt from the current SubsetRequest on every execution, so
            // the post reflects the filters as they are at click time.
            FormValues = new ErgazomenosProsopikoFormRequest().MapSubsetRequestToFormDictionary(SubsetRequest);
            // A fresh Guid gives each generated form a distinct id, so repeated posts do not reuse
            // an element id. The form is posted to the item's Page, in a new tab when PostInNewTab
            // is set.
            await _jSRuntime.InvokeVoidAsync("taldevelBlazor.createFormAndPost", $"ergazomenoiFiltersForm-{Guid.NewGuid()}", SelectedActionItem.Page, FormValues, SelectedActionItem.PostInNewTab);
            SelectedActionItem = null;
        }

        /// <summary>
        /// This method is responsible for resetting the filters.
        /// It sets up a new <see cref="SubsetRequest.Filters" /> list with some initial filters
        /// and resets the <see cref="OrganogrammaFilters" /> to a new instance.
        /// <para />
        /// <br>
        /// It also invokes the <see cref="FiltersChanged" /> event callback with a copy of the filters applied.
        /// </br>
        /// </summary>
        private async Task ClearFilters()
        {
            // The defaults restrict the list to employees whose KatastasiErgazomenou is Energos
            // and to values taken from the active contract or parameter. This replaces the filter
            // list instead of emptying it.
            SubsetRequest.Filters = new()
            {
                new PropertyFilter(nameof(ErgazomenosSnapshotDto.KatastasiErgazomenou),
                ((int)KatastasiErgazomenou.Energos).ToString()),
                new PropertyFilter($"{nameof(OrganogrammaFiltersDto.VareaStinEnergiSymvasi)}", true.ToString()),
                new PropertyFilter($"{nameof(OrganogrammaFiltersDto.EidosSymvasisStinEnergiSymvasi)}", true.ToString()),
                new PropertyFilter($"{nameof(OrganogrammaFiltersDto.EidosApascholisisStinEnergiSymvasi)}", true.ToString()),
                new PropertyFilter($"{nameof(OrganogrammaFiltersDto.KatigoriaEkpaidefsisStinEnergiSymvasi)}", true.ToString()),
                new PropertyFilter($"{nameof(OrganogrammaFiltersDto.EidosErgazomenouStinEnergiSymvasi)}", true.ToString()),
                new PropertyFilter($"{nameof(OrganogrammaFiltersDto.KladosStinEnergiSymvasi)}", true.ToString()),
                new PropertyFilter($"{nameof(OrganogrammaFiltersDto.EidikotitaStinEnergiSymvasi)}", true.ToString()),
                new PropertyFilter("omadaMisthodosiasStinEnergiParametro", true.ToString()),
                new PropertyFilter("proelefsiVasikouMisthouStinEnergiParametro", true.ToString()),
                new PropertyFilter("protypaApdStoEnergoStoicheioAsfalisis", true.ToString()),
            };
            // A fresh organogramma filter object discards every organogramma selection along with
            // the property filters.
            OrganogrammaFilters = new OrganogrammaFiltersDto();
            await FiltersChanged.InvokeAsync(SubsetRequest.Filters.ToArray());
        }

        public async Task OnFilterChangedAsync(object value, string propName)
        {
            // While organogramma filters are being set up, changes are dropped, so values set
            // programmatically do not raise FilterChanged.
            if (IsSettingUpOrganogrammaFilters)
                return;

            // A null value produces a filter with a null value; any other value is sent as its
            // ToString text under the given property name.
            await FilterChanged.InvokeAsync(new PropertyFilter(propName, value?.ToString()));
        }

        /// <summary>
        /// A call with a single int, such as OrarioChangedAsync(5), binds to this overload rather
        /// than the params one. FilterChanged gets "5" for OrarioIds, then OrariaChanged gets the
        /// one-element array [5].
        /// </summary>
        private async Task OrarioChangedAsync(int orarioId)
        {
            await OnFilterChangedAsync(orarioId.ToString(), nameof(OrganogrammaFiltersDto.OrarioIds));
            await OrariaChanged.InvokeAsync(new[] { orarioId });
        }

        private async Task OrarioChangedAsync(params int[] orariaIds)
        {
            // The id array is turned into one filter value by EnumerableToPropertyFilterValue
            // before FilterChanged is raised. OrariaChanged then receives the same array.
            await OnFilterChangedAsync(orariaIds.EnumerableToPropertyFilterValue(false), nameof(OrganogrammaFiltersDto.OrarioIds));
            await OrariaChanged.InvokeAsync(orariaIds);
        }

        /// <summary>
        /// FilteredKladoi is always rebuilt from the full Kladoi list, so switching the option back
        /// and forth never loses entries.
        /// </summary>
        private void OnEmfanisiAnenergonKladonChanged()
        {
            // If the value changes, we filter to only show non-terminated branches from the moment regarding the selected filters
            if (IsEmfanisiAnenergonKladonEnabled)
            {
                FilteredKladoi = Kladoi.ToList();
            }
            else
            {
                // A klados counts as active when ImerominiaLixis is null; with three kladoi of
                // which one has an end date, two are shown.
                FilteredKladoi = Kladoi
                    .Where(k => k.ImerominiaLixis == null)
                    .ToList();
            }
            // The filtered list is reassigned outside a rendering pass, so an explicit re-render
            // is requested to show it.
            StateHasChanged();
        }

        /// <summary>
        /// Mirrors the klados handler for specialties: when enabled, all Eidikotites are shown.
        /// Otherwise only those with a null ImerominiaLixis remain, and the component re-renders.
        /// </summary>
        private void OnEmfanisiAnenergonEidikotitonChanged()
        {
            // If the value changes, we filter to only show non-terminated specialties from the moment regarding the selected filters
            if (IsEmfanisiAnenergonEidikotitonEnabled)
            {
                FilteredEidikotites = Eidikotites.ToList();
            }
            else
            {
                FilteredEidikotites = Eidikotites
                    .Where(k => k.ImerominiaLixis == null)
                    .ToList();
            }
            StateHasChanged();
        }

        private void ErgazomenoiFiltersViewModeChanged(EgMultiToggleButtonEventArgs selectedItem)
        {
        }
    }
}
