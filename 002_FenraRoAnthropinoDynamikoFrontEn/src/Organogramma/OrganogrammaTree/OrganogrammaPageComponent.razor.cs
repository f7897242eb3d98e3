/*
 * Blazor page, reachable only by authorized users, that lets a user pick an organogramma, then one
 * of its versions, and shows that version's unit tree. Loading and selection cascade: startup
 * loads the organogramma list and picks a default, which loads its versions and picks a default,
 * which loads the tree. The add and remove handlers only change the local lists held by the page
 * and re-render it. The selected organogramma, the versions list, the selected version and the
 * tree are held on the component and replaced at each step of the cascade.
 */
using FenraRo.AnthropinoDynamiko.DataCollections;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.OrganogrammaTree;

[Route("/OrganogrammaTree")]
[Layout(typeof(Shared.MainLayout))]
[Authorize]
public partial class OrganogrammaPageComponent : ComponentBase
{
    [Inject]
    public OrganogrammaHttpService OrganogrammaHttpService { get; set; }

    public List<OrganogrammaDto> Organogrammata { get; set; }

    public List<OrganogrammaVersionDto> Versions { get; set; }

    public NTree<MonadaMeGoneaDto> Monades { get; set; }
    public OrganogrammaDto SelectedOrganogramma { get; set; }
    public OrganogrammaVersionDto SelectedOrganogrammaVersion { get; set; }

    public bool IsTreeViewModelInitialized { get; set; }

    protected override async Task OnInitializedAsync()
    {
        Organogrammata = await OrganogrammaHttpService.GetOrganogrammataAsync();
        // The default is the first organogramma flagged Protevon; if none is flagged the selection
        // is null, and the cascade then clears both the versions and the tree.
        SelectedOrganogramma = Organogrammata.FirstOrDefault(o => o.Protevon);
        await OnOrganogrammaChanged(SelectedOrganogramma);
    }

    protected async Task OnOrganogrammaChanged(OrganogrammaDto selected)
    {
        SelectedOrganogramma = selected;

        if (selected == null)
        {
            Versions = null;
        }
        else
        {
            Versions = await OrganogrammaHttpService.GetOrganogrammaVersionsAsync(selected.Id);
        }
        // Trechon is a nullable bool, so only versions explicitly marked true qualify; with no
        // versions loaded or none marked, the selection is null and the tree is cleared.
        SelectedOrganogrammaVersion = Versions?.FirstOrDefault(o => o.Trechon.HasValue && o.Trechon.Value);
        await OnOrganogrammaVersionChanged(SelectedOrganogrammaVersion);

        StateHasChanged();
    }

    protected void OnOrganogrammaAdded(OrganogrammaDto organogramma)
    {
        Organogrammata.Add(organogramma);
        StateHasChanged();
    }

    protected void OnOrganogrammaRemoved(OrganogrammaDto organogramma)
    {
        Organogrammata.Remove(organogramma);
        StateHasChanged();
    }

    protected async Task OnOrganogrammaVersionChanged(OrganogrammaVersionDto selected)
    {
        SelectedOrganogrammaVersion = selected;

        if (selected == null)
        {
            Monades = null;
        }
        else
        {
            // The flag is reset only when a tree is about to be loaded, not when the selection
            // becomes null.
            IsTreeViewModelInitialized = false;
            Monades = await OrganogrammaHttpService.GetTreeMeGoneaAsync(selected.Id);
        }

        StateHasChanged();
    }

    protected void OnOrganogrammaVersionAdded(OrganogrammaVersionDto version)
    {
        Versions.Add(version);
        StateHasChanged();
    }

    protected void OnOrganogrammaVersionRemoved(OrganogrammaVersionDto version)
    {
        Versions.Remove(version);
        StateHasChanged();
    }

    protected async Task OnMonadesChange()
    {
        // Reloads the tree of the currently selected version, so a version must be selected before
        // this runs.
        Monades = await OrganogrammaHttpService.GetTreeMeGoneaAsync(SelectedOrganogrammaVersion.Id);
        StateHasChanged();
    }

    protected string getDentroTitle(OrganogrammaVersionDto selected)
    {
        // Dates use the dd/MM/yyyy pattern, with the εως part added only when Eos has a value;
        // without it the title ends in a trailing space.
        return $"Μοναδες απο {selected.Apo.ToString("dd/MM/yyyy")} {(selected.Eos.HasValue ? $"εως {selected.Eos.Value.ToString("dd/MM/yyyy")}" : "")}";
    }
}
