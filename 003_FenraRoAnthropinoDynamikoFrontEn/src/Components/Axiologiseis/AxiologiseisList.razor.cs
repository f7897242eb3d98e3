/*
 * Shows a sign-in-only page at /Axiologiseis that lists evaluation procedures in a grid, with
 * paging and sorting driven by the BaseList base. LoadSubset fetches each page through the HTTP
 * service using the current SubsetRequest. Deleting takes two steps: IdToDelete is set first, then
 * DeleteAxiologisi removes that record and reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

using Telerik.Blazor.Components;
using Telerik.DataSource;
using Microsoft.AspNetCore.Components.Routing;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Axiologiseis;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Axiologiseis")]
public partial class AxiologiseisList : BaseList<AxiologisiDiadikasiaListDto>
{
    [Inject] private AxiologiseisHttpService _axiologiseisHttpService { get; set; }

    public int? IdToDelete { get; set; }

    public List<Pair<int, string>> Etoi { get; set; } = new List<Pair<int, string>>();

    protected override void OnInitialized()
    {
        // Adds every year from 2010 up to, but not including, the current year; in 2024 that gives
        // 2010 through 2023, and it gives none when the current year is 2010 or earlier.
        for (int i = 2010; i < DateTime.Now.Year; i++)
        {
            Etoi.Add(new Pair<int, string>(i, i.ToString()));
        }
        
        InitialSorts = new List<PropertySort>()
        {
            new PropertySort(nameof(AxiologisiDiadikasiaListDto.EtosAfora), true)
        };
    }
    
    public override async Task LoadSubset()
    {
        // The fetched page replaces Subset.
        Subset = await _axiologiseisHttpService.GetSubset<AxiologisiDiadikasiaListDto>(SubsetRequest, "GetListSubset");
    }

    private async Task DeleteAxiologisi()
    {
        // Does nothing when no record has been chosen for deletion.
        if (IdToDelete.HasValue)
        {
            await _axiologiseisHttpService.Delete(IdToDelete.Value);
            // Cleared after the delete so that a repeated call does not send the same id again.
            IdToDelete = null;
            ReloadGridData();
        }
    }
}
