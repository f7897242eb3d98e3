/*
 * Searches OfeilethsDto records through the injected HTTP service, filtered by the DefaultFilters
 * parameter, and passes the chosen record to OnSelected. LoadSubset runs the search only on its
 * first call. If that first search returns exactly one row, it raises OnSelected for that row
 * without user action.
 */
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.Core.Abstractions.Proionta;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Shared.Controls;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Primitives;
using Sotsera.Blazor.Toaster;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Shared.Controls
{
    public partial class OfeilethsBasicSearch : BaseList<OfeilethsDto>
    {
        [Inject]
        private IToaster ToasterSrv { get; set; }

        [Inject]
        private OfeiletesHttpService ApiSrv { get; set; }

        [Parameter]
        public OfeilethsBasicSearchFiltersModel DefaultFilters { get; set; }

        [Parameter]
        public EventCallback<OfeilethsDto> OnSelected { get; set; }

        private bool FirstRun { get; set; } = true;

        public async override Task LoadSubset()
        {
            if (FirstRun)
            {
                await OnSearch();
            }

            // Auto-selection happens only on the first load and only when exactly one row came
            // back, e.g. a Kodikos filter that matches a single record.
            if (Subset != null && FirstRun && Subset.Data != null && Subset.Data.Length == 1)
            {
                await OnSelected.InvokeAsync(Subset.Data.First());
            }

            // Clearing the flag after the first pass stops later loads from searching or
            // auto-selecting again.
            FirstRun = false;
        }

        private void SetSubsetRequestByFilters()
        {
            // Reflection turns every public property of DefaultFilters into a name/value pair. A
            // null DefaultFilters gives an empty list.
            List<KeyValuePair<string, object>> objFilters = DefaultFilters?.GetType()?.GetProperties()?.Select(x => new KeyValuePair<string, object>(x.Name, x.GetValue(DefaultFilters)))?.ToList() ?? new List<KeyValuePair<string, object>>();
            // Null properties are dropped, so only filled fields become filters; e.g. Afm="123"
            // with the rest null gives the single filter ("Afm","123"). Any filters already on
            // SubsetRequest are replaced.
            SubsetRequest.Filters = objFilters.Where(x => x.Value != null).Select(x => new PropertyFilter(x.Key, x.Value.ToString())).ToList();
        }

        public async void OnOfeiletisSelected(OfeilethsDto item)
        {
            await OnSelected.InvokeAsync(item);
        }

        private async Task OnSearch()
        {
            IsLoading = true;
            SetSubsetRequestByFilters();
            Subset = await ApiSrv.PagedAndSorted(SubsetRequest);

            IsLoading = false;

            if (FirstRun == false)
            {
                Grid.Rebind();
            }
        }

        /// <summary>
        /// Each property name becomes a filter key; leave unused fields null so they are skipped.
        /// </summary>
        public class OfeilethsBasicSearchFiltersModel
        {
            public string Kodikos { get; set; }
            public string Afm { get; set; }
            public string Eponymia { get; set; }
            public string Eponymo { get; set; }
            public string Onoma { get; set; }
        }
    }
}
