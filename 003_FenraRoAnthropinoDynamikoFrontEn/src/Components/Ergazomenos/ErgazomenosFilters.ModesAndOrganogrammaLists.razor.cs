/*
 * Holds the parameters and list state for a filter panel: schedule types, a yes/no option list,
 * four view-mode toggles, form values and organogram filter data. FillOrganogrammaFilters loads
 * the integration methods, then awaits FillKladoiEidikotites. That method loads branches and
 * specialties, sorts each by description, and builds filtered copies holding only entries with no
 * end date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos
{
    [Authorize]
    [Authorize]
    public partial class ErgazomenosFilters
    {
        [Parameter] public EidosOrariou[] EidiOrariou { get; set; } = new EidosOrariou[0];

        [Parameter] public bool ShowReportsAndActions { get; set; } = true;

        [Parameter] public HrApp HrApp { get; set; } = HrApp.Unknown;

        public List<Pair<int, string>> Oraria { get; set; } = new List<Pair<int, string>>();

        /// <summary>
        /// Options for a boolean dropdown, with true paired to "Ναι" and false to "Όχι".
        /// </summary>
        public List<Pair<bool, string>> DummyDropdown { get; set; } = new List<Pair<bool, string>>() {
            new Pair<bool, string>(true, "Ναι"),
            new Pair<bool, string>(false, "Όχι")
        };

        public Dictionary<string, object> FormValues { get; set; } = new Dictionary<string, object>() { };

        /// <summary>
        /// View-mode toggles for the filters, and only the first entry, "Βασικά", starts selected.
        /// </summary>
        public List<EgMultiToggleButtonEventArgs> ErgazomenoiFiltersViewModes { get; set; } = new List<EgMultiToggleButtonEventArgs>() {
            new EgMultiToggleButtonEventArgs() {Value = "Βασικά", IsSelected = true},
            new EgMultiToggleButtonEventArgs() {Value = "Πρόσθετα", IsSelected = false},
            new EgMultiToggleButtonEventArgs() {Value = "Μισθοδοσίας", IsSelected = false},
            new EgMultiToggleButtonEventArgs() {Value = "Υπολογισμού", IsSelected = false}
        };

        public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new OrganogrammaFiltersDto() { };

        async Task FillKladoiEidikotites()
        {
            // Κλαδοί
            var requestKladoi = new SubsetRequest(999);
            var resultKladoi = await KladosHttpService.GetFullSubset(requestKladoi);
            // Sorting by description gives the branch list alphabetical order, and the
            // null-conditional chain makes Kladoi null if the response or its Data is null.
            Kladoi = resultKladoi?.Data?.OrderBy(k => k.Perigrafi).ToList();
            // The filtered list keeps only branches whose ImerominiaLixis is null, while Kladoi
            // still holds the full sorted list.
            FilteredKladoi = Kladoi.Where(k => k.ImerominiaLixis == null).ToList();

            // Ειδικότητες
            var requestEidikotites = new SubsetRequest(999);
            var resultEidikotites = await EidikotitaHttpService.GetFullSubset(requestEidikotites);
            Eidikotites = resultEidikotites?.Data?.OrderBy(k => k.Perigrafi).ToList();
            // Specialties follow the same rule, keeping the full sorted list and a copy filtered
            // to entries with no end date.
            FilteredEidikotites = Eidikotites.Where(k => k.ImerominiaLixis == null).ToList();
        }

        async Task FillOrganogrammaFilters()
        {
            var requestEntaktoi = new SubsetRequest(999) { };
            var resultEntaktoiTropoi = await TroposEntaksisHttpService.GetFullSubset(requestEntaktoi);
            
            // This list is stored in the order the service returns it, with no sorting.
            EksairesiEntagmenonTropoiEntaksis = resultEntaktoiTropoi?.Data?.ToList();

            // The branch and specialty load starts only after the integration methods are stored,
            // and awaiting it means every list is filled when this method completes.
            await FillKladoiEidikotites();
        }
    }
}
