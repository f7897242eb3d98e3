/*
 * Loads the documents attached to an already saved calculation (non-zero Id) when the component
 * initializes, and stores them in EggrafaYpologismouList. It asks the service for the rows whose
 * ErgazomenosId matches the model's Id and whose DmsDomainType is "YpologismosErgazomenou", sorted
 * by Id.
 */
using System.Runtime.CompilerServices;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using RowType = System.Collections.Generic.IEnumerable<   FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic.ErgazomenosEggrafoListDto>;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

public partial class YpologismosProsopikouDetail
{
    protected override async Task OnInitializedAsync()
    {
        // A null model or one with Id 0 skips the request, so the list keeps its existing value.
        if (Model is { Id: not 0 })
        {
            // Only the first 100 matching rows are requested, and no further pages are fetched.
            SubsetRequest subsetRequest = new SubsetRequest
            {
                StartIndex = 0, Length = 100, Sorts = new List<PropertySort>
                {
                    new("Id", true)
                }
            };
            subsetRequest.Filters = new List<PropertyFilter>
            {
                new PropertyFilter("ErgazomenosId", Model?.Id.ToString()),
                new PropertyFilter("DmsDomainType", "YpologismosErgazomenou")
            };

            Subset<ErgazomenosEggrafoListDto>
                eggrafaSubset = await ErgazomenoiEggrafaHttpService.GetEggrafaErgazomenouSubset(subsetRequest);
            EggrafaYpologismouList = eggrafaSubset.Data.ToList();
        }
    }
}
