/*
 * Shows receipt statistics grouped per fiscal year for the one debtor given by OfeilethsId. On
 * init it loads the fiscal years, appends an extra entry with Id 1000, and fetches the debtor's
 * stats. It then calls OnSelectedEtosXrisisChanged, which appends each year label's receipt count
 * once and filters the stats to the selected year. GetQueryString builds link parameters from the
 * debtor, the selected year and a stat's status id.
 */
using FenraRo.Core.Models;
using FenraRo.Core.Models.Common;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Ofeileths.Extra;

public partial class ApodeixeisOfeileti : ComponentBase
{
    [Parameter] public long OfeilethsId { get; set; }

    [Inject] public CrudHttpClient HttpClient { get; set; }
    [Inject] OfeiletesHttpService OfeiletesHttpSrv { get; set; }

    [Inject] public EtosXrisisDataService EtosXrisisDataSrv { get; set; }
    [Inject] public EtosXrisisHttpService EtosXrisisHttpSrv { get; set; }

    private ListResponse<ApodeixeisEsodonStatsDto> ApodeixeisEsodonStats { get; set; }

    public List<FinanceEtosDto> EtiXrisis { get; set; }
    private int SelectedEtosXrisisId { get; set; } 


    private List<ApodeixeisEsodonStatsDto> SelectedStats { get; set; }
    private bool IsLoading { get; set; }
    private short? SelectedKatastasiId { get; set; }
    private bool EtiXrisisCountsAdded { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // The first selection comes from the year id held by the HTTP client, so the first
        // filtered view shows that year.
        SelectedEtosXrisisId = Convert.ToInt32(HttpClient.FiscalYearId);

        IsLoading = true;
        StateHasChanged();
        MethodResult<IList<FinanceEtosDto>> resultEtosXrisis = await EtosXrisisHttpSrv.GetAll();

        EtiXrisis = resultEtosXrisis.Model.ToList();
        // Added after the server list, so it shows last; its label count sums the stats whose
        // XrisiID is 1000.
        EtiXrisis.Add(
            new FinanceEtosDto()
            {
                Id = 1000,
                Etos = "Όλα τα έτη"
            }
        );

        ApodeixeisEsodonStats = await OfeiletesHttpSrv.GetApodeixeisEsodonStats(OfeilethsId);
        // Must run after both awaits, since it reads EtiXrisis and ApodeixeisEsodonStats.
        OnSelectedEtosXrisisChanged();
        IsLoading = false;
        StateHasChanged();
    }

    private void OnSelectedEtosXrisisChanged()
    {
        // The flag stops counts from being appended again on later selection changes; for example,
        // label X with matching stats of 3 and 2 becomes "X (5)", and a year with no stats gets
        // "(0)".
        if ( !EtiXrisisCountsAdded && EtiXrisis.Any() )
        {
            foreach ( FinanceEtosDto etos in EtiXrisis )
            {
                List<ApodeixeisEsodonStatsDto> stats =
                    ApodeixeisEsodonStats.Entries.FindAll(x => x.XrisiID == etos.Id).ToList();
                var countApod = 0;
                if ( stats.Any() )
                    foreach ( ApodeixeisEsodonStatsDto stat in stats )
                        countApod += stat.CountApod;

                etos.Etos = $"{etos.Etos} ({countApod})";
            }

            EtiXrisisCountsAdded = true;
        }

        // Runs on every call; a year id with no matching stats gives an empty list.
        SelectedStats = ApodeixeisEsodonStats.Entries.FindAll(x => x.XrisiID == SelectedEtosXrisisId).ToList();
    }

    private string GetQueryString(ApodeixeisEsodonStatsDto dto)
    {
        var queryString = $"?OfeiletisId={OfeilethsId}";
        // Any positive id, including 1000, is sent as is; zero or a negative id sends "all".
        if ( SelectedEtosXrisisId > 0 )
            queryString += "&EtosId=" + SelectedEtosXrisisId;
        else
            queryString += "&EtosId=all";
        // Status ids 2, 3 and 4 map to validity filters; null or any other value adds no filter.
        if ( dto.KatastasiID.HasValue )
        {
            switch ( dto.KatastasiID.Value )
            {
                case 2:
                    queryString += "&EinaiEgkyro=true&Akyrotiko=false";
                    break;
                case 3:
                    queryString += "&EinaiEgkyro=false&Akyrotiko=false";
                    break;
                case 4:
                    queryString += "&Akyrotiko=true";
                    break;
            }
        }

        return queryString;
    }
}
