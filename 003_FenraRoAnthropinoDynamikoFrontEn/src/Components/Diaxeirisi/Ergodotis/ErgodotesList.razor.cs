/*
 * A Blazor page that lists employers (ErgodotisDto) in a paged grid, relying on BaseList for grid
 * state. On initialization it loads four lookup lists of id/text pairs. LoadSubset fills the
 * current page from SubsetRequest. Deletion is two-step: IdToDelete is set first, then
 * DeleteErgodoti removes that record, clears the cached employer pairs and reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.Ergodotis
{
    [Authorize, Layout(typeof(LayoutChooser)), Route("/Diaxeirisi/Ergodotis")]
    public partial class ErgodotesList : BaseList<ErgodotisDto>
    {
        [Inject] public ErgodotisHttpService ErgodotisHttpService { get; set; }
        [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }
        [Inject] public BlazorAppOptions _blazorAppOptions { get; set; }

        /// <summary>
        /// These lookup lists stay null until OnInitializedAsync has finished.
        /// </summary>
        public List<Pair<int,string>> EidiErgodoti { get; set; }
        public List<Pair<int, string>> Autodioikiseis { get; set; }
        public List<Pair<int, string>> ErganiIpiresiesSEPE { get; set; }
        public List<Pair<int, string>> ErganiIpiresiesOAED { get; set; }

        public int? IdToDelete { get; set; }

        private string ErgodotesUrl
        {
            get
            {
                // The path depends on the configured app. Prosopiko gets a relative path starting
                // with "m/", Misthodosia gets a rooted path, and any other value gets an empty
                // string.
                switch (_blazorAppOptions.HrApp)
                {
                    case HrApp.Prosopiko:
                        return "m/Diaxeirisi/Ergodotis";
                    case HrApp.Misthodosia:
                        return "/Diaxeirisi/Ergodotis";
                    default:
                        return "";
                }
            }
        }

        protected override async Task OnInitializedAsync()
        {
            // The lookups are awaited one after another, so each request starts only after the
            // previous one completes.
            EidiErgodoti = await PairsHttpService.GetEnumPairs("EidosErgodoti");
            Autodioikiseis = await PairsHttpService.GetAutodioikiseis();
            ErganiIpiresiesSEPE = await PairsHttpService.GetErganiIpiresiesSEPECached();
            ErganiIpiresiesOAED = await PairsHttpService.GetErganiIpiresiesOAEDCached();
        }

        public override async Task LoadSubset()
        {
            Subset = await ErgodotisHttpService.GetSubset<ErgodotisDto>(SubsetRequest, "GetListSubset");
        }

        public async Task DeleteErgodoti()
        {
            // The cache clear, reset and reload still run when no id is set.
            if (IdToDelete != null)
                await ErgodotisHttpService.Delete(IdToDelete.Value);
            PairsHttpService.ClearCachedErgodotes();
            // The id is reset so that a repeat call does not delete the same record again.
            IdToDelete = null;
            ReloadGridData();
        }
    }
}
