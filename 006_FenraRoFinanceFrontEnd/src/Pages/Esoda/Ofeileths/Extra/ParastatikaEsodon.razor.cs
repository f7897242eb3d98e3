/*
 * Loads a debtor's statistics on income documents and prepares them for display by fiscal year. On
 * initialisation it fetches all fiscal years, appends an extra "all years" entry with Id 1000, and
 * fetches the stats for OfeilethsId. It then calls OnSelectedEtosXrisisChanged, which labels each
 * year with its total count once and filters the stats to the selected year. GetQueryString builds
 * the link query for one stats row from the debtor, the selected year and status flags.
 */
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.Core.Abstractions.Triplotipa;
using FenraRo.Finance.FrontEnd.Services;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Ofeileths.Extra
{
    public partial class ParastatikaEsodon : ComponentBase
    {
        [Parameter] public long OfeilethsId { get; set; }
        [Inject] public CrudHttpClient HttpClient { get; set; }
        [Inject] OfeiletesHttpService OfeiletesHttpSrv { get; set; }
        [Inject] public EtosXrisisDataService EtosXrisisDataSrv { get; set; }
        [Inject] public EtosXrisisHttpService EtosXrisisHttpSrv { get; set; }

        private ListResponse<ParastatikaEsodonStatsDto> ParastatikaEsodonStats { get; set; }
        public List<FinanceEtosDto> EtiXrisis { get; set; }
        private int SelectedEtosXrisisId { get; set; }
        private List<ParastatikaEsodonStatsDto> SelectedStats { get; set; }
        private bool IsLoading { get; set; }
        private bool EtiXrisisCountsAdded { get; set; }

        public ParastatikaEsodon()
        {
        }

        private Int16? SelectedKatastasiId { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // Starts with the client's current fiscal year selected, so the first filter shows
            // that year's rows.
            this.SelectedEtosXrisisId = Convert.ToInt32(this.HttpClient.FiscalYearId);

            this.IsLoading = true;
            // Rendering here, before the awaits, lets the markup show the loading state while the
            // data is fetched.
            StateHasChanged();

            var r = await this.EtosXrisisHttpSrv.GetAll();
            this.EtiXrisis = r.Model.ToList();

            // The extra entry is appended after the fetched years, so it also gets a count label
            // below.
            this.EtiXrisis.Add(new FinanceEtosDto
            {
                Id = 1000,
                Etos = "Όλα τα έτη",
            });

            // Must be loaded before OnSelectedEtosXrisisChanged runs, since that method reads its
            // Entries.
            this.ParastatikaEsodonStats = await this.OfeiletesHttpSrv.GetParastatikaEsodonOfeiletiStats(this.OfeilethsId);

            this.OnSelectedEtosXrisisChanged();

            this.IsLoading = false;
            StateHasChanged();
        }

        /// <summary>
        /// Also handles year changes. The count labels are added only on the first call, guarded by
        /// EtiXrisisCountsAdded, because each later change would otherwise append another "(n)".
        /// Filtering SelectedStats runs on every call.
        /// </summary>
        private void OnSelectedEtosXrisisChanged()
        {
            if (this.EtiXrisis.Any() && !this.EtiXrisisCountsAdded)
            {
                foreach (var etos in this.EtiXrisis)
                {
                    var dtoByEtosXrisi = this.ParastatikaEsodonStats.Entries.FindAll(x => x.XrisiID == etos.Id).ToList();

                    var totalItems = 0;
                    if (dtoByEtosXrisi.Any())
                    {
                        foreach (var item in dtoByEtosXrisi)
                        {
                            totalItems += item.CountT;
                        }
                    }
                    // Each label gets the sum of CountT over that year's entries. For example,
                    // entries with CountT 3 and 4 turn "2023" into "2023 (7)", and a year with no
                    // entries gets "(0)".
                    etos.Etos = $"{etos.Etos} ({totalItems})";
                }
                this.EtiXrisisCountsAdded = true;
            }

            // Keeps the rows whose XrisiID equals the selected id; with no match the list is
            // empty.
            this.SelectedStats = this.ParastatikaEsodonStats.Entries.FindAll(x => x.XrisiID == SelectedEtosXrisisId);
        }

        private string GetQueryString(ParastatikaEsodonStatsDto dto)
        {
            // Always limits the query to this debtor and to income documents, using the name of
            // TriplotipaListFilters.OnlyParastatikaEsodon as the key.
            string QueryString = $"?OfeiletisId={OfeilethsId}&{nameof(TriplotipaListFilters.OnlyParastatikaEsodon)}=true";

            // A positive id is passed unchanged; zero or a negative id becomes EtosId=all.
            if (this.SelectedEtosXrisisId > 0)
            {
                QueryString += $"&EtosId={this.SelectedEtosXrisisId}";
            }
            else
            {
                QueryString += "&EtosId=all";
            }

            // Only status ids 2, 3 and 4 add validity flags. A null or any other id leaves the
            // status unfiltered.
            if (dto.KatastasiID.HasValue)
            {
                switch (dto.KatastasiID.Value)
                {
                    case 2:
                        QueryString += "&EinaiEgkyro=true&Akyrotiko=false";
                        break;
                    case 3:
                        QueryString += "&EinaiEgkyro=false&Akyrotiko=false";
                        break;
                    case 4:
                        QueryString += "&Akyrotiko=true";
                        break;
                }
            }

            return QueryString;
        }
    }
}
