/*
 * Blazor page code-behind for editing one user, open only to the Diacheiristis role. On
 * initialization it builds role and permission option lists from enum descriptions, loads employer
 * and unit pairs over HTTP, then fetches the user by the route id, and clears IsLoading last. The
 * selection properties and change handlers write straight into Model. The valid-submit handler
 * sends Model to the update service, keeps the returned copy when it is non-null, and refreshes
 * the users store.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.Users;

[Authorize(Roles = "Diacheiristis")]
[Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
[Route("/diaxeirisi/users/{userId}")]
public partial class UsersDetail
{
    [Inject]
    public ProsopikoUsersHttpService UsersService { get; set; } = null!;

    [Inject]
    public PairsProsopikoHttpService PairsHttpService { get; set; } = null!;

    [Parameter]
    public string userId { get; set; } = null!;

    public List<Pair<int, string>> Roloi { get; set; } = null!;
    public List<Pair<int, string>> PermissionsToSubmitAdeies { get; set; } = null!;
    public List<ErgodotisPlainDto> ErgodotesPairs { get; set; } = null!;
    public List<Pair<int, string>> MonadesPairs { get; set; } = null!;
    /// <summary>
    /// Null until GetById completes; the properties and handlers dereference it with ! and so
    /// assume loading has finished.
    /// </summary>
    public AppUserDto? Model { get; set; } = null!;

    /// <summary>
    /// Starts true so the page can show a loading state until OnInitializedAsync has fetched the
    /// user.
    /// </summary>
    public bool IsLoading { get; set; } = true;

    public int SelectedAppRole
    {
        get => (int)Model!.Role;
        // A role other than YperanthistisDieuthintis, combined with a TopothetisiRole other than
        // EpoptisSeKapoiaMonada, forces the submission permission back to MonoTiMonadaMou; in any
        // other combination the current permission is kept.
        set
        {
            Model!.Role = (AppRole)value;
            if (Model.Role != AppRole.YperanthistisDieuthintis &&
                Model.TopothetisiRole != TopothetisiRole.EpoptisSeKapoiaMonada)
            {
                Model.PermissionToSubmitAdeies = PermissionToSubmitAdeies.MonoTiMonadaMou;
            }
        }
    }


    public int SelectedPermissionToSubmitAdeies
    {
        get => (int)Model!.PermissionToSubmitAdeies;
        set => Model!.PermissionToSubmitAdeies = (PermissionToSubmitAdeies)value;
    }

    protected override async Task OnInitializedAsync()
    {
        Roloi = EnumHelper.GetDescriptionsList<AppRole>();
        PermissionsToSubmitAdeies = EnumHelper.GetDescriptionsList<PermissionToSubmitAdeies>();

        ErgodotesPairs = await PairsHttpService.GetErgodotes();
        MonadesPairs = await PairsHttpService.GetMonades(null);

        Model = await UsersService.GetById(userId);
        IsLoading = false;
    }

    private void OnPermissionEnabledChanged(bool? isEnabled, string region)
    {
        // A region string other than the three listed cases leaves Model unchanged.
        switch (region)
        {
            case "orometrisi":
                Model!.IsPermissionOrometrisiEnabled = isEnabled;
                break;
            case "vardiologio":
                Model!.IsPermissionVardiologioEnabled = isEnabled;
                break;
            case "parousiologio":
                Model!.IsPermissionParousiologioEnabled = isEnabled;
                break;
        }
    }

    private void OnMonadaSelectionChanged(List<int> selectedMonades, string region)
    {
        switch (region)
        {
            case "orometrisi":
                // The selected unit ids are stored as a filter value with nulls excluded.
                Model!.MonadesIdsPermissionOrometrisi = selectedMonades.EnumerableToPropertyFilterValue(includeNulls: false);
                break;
            case "vardiologio":
                Model!.MonadesIdsPermissionVardiologio = selectedMonades.EnumerableToPropertyFilterValue(includeNulls: false);
                break;
            case "parousiologio":
                Model!.MonadesIdsPermissionParousiologio = selectedMonades.EnumerableToPropertyFilterValue(includeNulls: false);
                break;
        }
    }

    private async Task HandleValidSubmit()
    {
        // An empty route id skips both the update and the store refresh, but the page still
        // re-renders.
        if (!string.IsNullOrEmpty(userId))
        {
            var updated = await UsersService.Update(Model!);
            // A null result keeps the locally edited Model instead of overwriting it.
            if (updated != null)
            {
                Model = updated;
            }
            await UsersService.RefreshUsersStore();
        }

        StateHasChanged();
    }
}
