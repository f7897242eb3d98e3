/*
 * Page for viewing, creating, editing and deleting one evaluation record through an HTTP service.
 * On initialisation it builds a year list, then either loads the record named by the route id or
 * starts a new one set to the current year. Saving creates or updates depending on whether the
 * record has an id yet, and deletion acts on a separately set id before returning to the list
 * page.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Axiologiseis;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Axiologiseis/Edit/{AxiologisiId:int}/")]
[Route("/Axiologiseis/Create")]
public partial class AxiologiseisDetail : ComponentBase
{
    /// <summary>
    /// Child list component reference; it stays null until that component has rendered, which is
    /// why the add handler checks it first.
    /// </summary>
    AxiologisiErgazomenoiList? AxiologisiErgazomenoiListCmp;

    [Inject] private AxiologiseisHttpService _axiologiseisHttpService { get; set; }
    [Inject] private NavigationManager _navManager { get; set; }


    [Parameter]
    public int? AxiologisiId { get; set; }
    public bool IsLoading { get; set; } = true;
    public List<Pair<int, string>> Etoi { get; set; } = new();
    /// <summary>
    /// DeleteAxiologisi does nothing while this is null and clears it after a successful delete.
    /// </summary>
    public int? IdToDelete { get; set; }
    public AxiologisiDiadikasiaDetailDto? Model { get; set; }

    protected override async Task OnInitializedAsync()
    {
        int etos = 2010;

        // Bound is inclusive of the current year: if the year is N, the list holds 2010 through N.
        while (etos < (DateTime.Now.Year + 1))
        {
            Etoi.Add(new Pair<int, string>(etos, etos.ToString()));

            etos++;
        }

        if (AxiologisiId != null)
        {
            var dto = await _axiologiseisHttpService.GetById((int) AxiologisiId);

            Model = dto;

            // A loaded year outside that range is appended at the end so it can still be selected,
            // leaving the list unsorted in that case.
            if (!Etoi.Any(x => x.Key == Model.EtosAfora))
            {
                Etoi.Add(new Pair<int, string>(Model.EtosAfora, Model.EtosAfora.ToString()));
            }
        }
        else
        {
            Model = new ();
            Model.EtosAfora = DateTime.Now.Year;
        }

        IsLoading = false;
    }

    private async Task OnSaveClicked()
    {
        IsLoading = true;
        try
        {
            // An id of 0 marks a record not yet stored.
            if (Model.Id == 0)
            {
                Model = await _axiologiseisHttpService.Create(Model);

                // Moving to the edit route puts the new id in the URL, so later saves go through
                // Update.
                _navManager.NavigateTo($"/Axiologiseis/Edit/{Model.Id}");
            }
            else
            {
                Model = await _axiologiseisHttpService.Update(Model);
            }
        }
        catch (Exception)
        {
        }

        IsLoading = false;

    }

    private async Task DeleteAxiologisi()
    {
        if (IdToDelete is not null)
        {
            await _axiologiseisHttpService.Delete((int)IdToDelete);

            this.IdToDelete = null;

            _navManager.NavigateTo("/Axiologiseis");
        }
    }

    private void OnAddErgazomenoiClicked()
    {
        if (AxiologisiErgazomenoiListCmp is not null)
        {
            AxiologisiErgazomenoiListCmp.AddErgazomenoiClicked();
        }
    }
}
