/*
 * Lists employee payroll snapshots page by page and sends a request for APD certificates for the
 * employees a user selects. OnInitialized fills the APD category options and sets the list's
 * initial filters and sort, and LoadSubset loads each page through the payroll HTTP service using
 * the base class's SubsetRequest. The shared Request object gathers the dates, data source and
 * category, and OnCreateArxeioClicked adds the selected employee ids to it before sending it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Json;
using System.Threading.Tasks;

using FluentValidation.Results;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

using Newtonsoft.Json;

using Sotsera.Blazor.Toaster.Core.Models;

using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Apd;

[Authorize]
[Layout(typeof(LayoutChooser))]
public partial class VevaioseisApd : BaseList<ErgazomenosMisthodosiaSnapshotDto>
{
    [Inject]
    public ErgazomenosMisthodosiaHttpService ErgazomenosHttpService { get; set; }

    [Inject]
    public ApdArcheiaHttpService ApdArcheiaHttpService { get; set; }

    public VevaiosiApdRequest Request { get; set; } = new();

    /// <summary>
    /// Both dates must differ from DateTime.MinValue, the default of an unset DateTime, and either
    /// the APD source must be chosen or a category set; for example, set dates with the payroll
    /// source and a null category give false.
    /// </summary>
    public bool CanShowFiltersAndErgazomenous =>
        Request.ImerominiaApo != DateTime.MinValue &&
        Request.ImerominiaEos != DateTime.MinValue &&
        (Request.AntlisiStoicheioApoApd || Request.ApdKatigoria != null);

    public List<Pair<ApdKatigoria, string>> KatigoriesApd { get; set; }
    public List<Pair<bool, string>> RadioOptions { get; set; } = new()
    {
        new Pair<bool, string>(false, "Άντληση στοιχείων απο Μισθολογικές Καταστάσεις"),
        new Pair<bool, string>(true, "Άντληση στοιχείων απο ΑΠΔ")
    };

    protected override void OnInitialized()
    {
        KatigoriesApd = EnumHelper.GetDescriptionsListEnum<ApdKatigoria>();

        // Filter values are strings, so the Energos enum is cast to its int and written as a
        // number, and each flag is written as "True".
        InitialFilters = new List<PropertyFilter>
        {
            new(nameof(ErgazomenosSnapshotDto.KatastasiErgazomenou), ((int)KatastasiErgazomenou.Energos).ToString()),
            new(nameof(ErgazomenosProsopikoFormRequest.VareaStinEnergiSymvasi), true.ToString()),
            new(nameof(ErgazomenosProsopikoFormRequest.EidosSymvasisStinEnergiSymvasi), true.ToString()),
            new(nameof(ErgazomenosProsopikoFormRequest.EidosApascholisisStinEnergiSymvasi), true.ToString()),
            new(nameof(ErgazomenosProsopikoFormRequest.KatigoriaEkpaidefsisStinEnergiSymvasi), true.ToString()),
            new(nameof(ErgazomenosProsopikoFormRequest.EidosErgazomenouStinEnergiSymvasi), true.ToString()),
            new(nameof(ErgazomenosProsopikoFormRequest.KladosStinEnergiSymvasi), true.ToString()),
            new(nameof(ErgazomenosProsopikoFormRequest.EidikotitaStinEnergiSymvasi), true.ToString())
        };

        InitialSorts = new List<PropertySort>
        {
            new(nameof(ErgazomenosSnapshotDto.Eponimo), false)
        };
    }

    public override async Task LoadSubset()
    {
        base.Subset = await ErgazomenosHttpService.GetErgazomenosMisthodosiaListSubset(base.SubsetRequest);
    }

    public async Task OnCreateArxeioClicked(IEnumerable<ErgazomenosMisthodosiaSnapshotDto> selectedErgazomenoi)
    {
        // ToList builds a new list, replacing ids from any earlier click; an empty selection sends
        // an empty list.
        Request.ErgazomenoiIds = selectedErgazomenoi.Select(e => e.ErgazomenosId).ToList();

        // The request still carries the dates, source and category chosen earlier.
        await ApdArcheiaHttpService.GetVevaioseisApdByErgazomenoiId(Request);

        //React to UI
        base.StateHasChanged();
    }
}
