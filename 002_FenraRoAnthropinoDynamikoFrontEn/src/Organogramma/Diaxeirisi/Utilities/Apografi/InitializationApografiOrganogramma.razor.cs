/*
 * Holds the state and handlers behind the inventory-import modal and loads all organogrammata once
 * at start-up. On each combo-box choice it checks that the organogramma has an inventory code and
 * at least one version, fetching the versions over HTTP. A failed check shows an error toast and
 * sets SelectedOrganogramma back to null, which hides the import tabs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.Utilities.Apografi;

[Layout(typeof(MainLayout))]
public partial class InitializationApografiOrganogramma : ComponentBase
{
    #region Parameters
    #endregion

    #region Injections
    [Inject] private IToaster _toaster { get; set; } = default!;
    [Inject] public OrganogrammaHttpService _organogrammaHttpSvc { get; set; } = default!;
    #endregion

    #region Properties
    protected bool IsDetailModalOpen { get; set; }
    protected int? SelectedOrganogrammaId { get; set; }

    public List<OrganogrammaDto> Organogrammata { get; set; } = default!;
    public List<OrganogrammaVersionDto> SelectedOrganogrammaVersions { get; set; } = default!;
    public OrganogrammaDto SelectedOrganogramma { get; set; } = default!;
    public bool IsLoading { get; set; } = false;
    #endregion

    protected override async Task OnInitializedAsync()
    {
        Organogrammata = await _organogrammaHttpSvc.GetOrganogrammataAsync();
        SelectedOrganogrammaVersions = new List<OrganogrammaVersionDto>();
    }

    protected async Task OnSelectedOrganogrammaChanged(int? selectedId)
    {
        // Set first so that the render happening while the versions request is awaited shows the
        // loader, and each exit path below resets it. A null id from a cleared combo box skips the
        // block and leaves the previous selection in place.
        IsLoading = true;
        if (selectedId.HasValue)
        {
            SelectedOrganogrammaId = selectedId.Value;
            // Looked up in the list loaded at start-up, so no request is made until the
            // inventory-code check passes.
            SelectedOrganogramma = Organogrammata.FirstOrDefault(o => o.Id == selectedId.Value)!;

            if (string.IsNullOrEmpty(SelectedOrganogramma.KodikosApografis))
            {
                _toaster.Error("Το οργανόγραμμα που επιλέξατε δεν έχει κωδικό απογραφής.");
                SelectedOrganogramma = null;
                IsLoading = false;
                return;
            }

            SelectedOrganogrammaVersions = await _organogrammaHttpSvc.GetOrganogrammaVersionsAsync(SelectedOrganogramma.Id);

            if (SelectedOrganogrammaVersions == null || !SelectedOrganogrammaVersions.Any())
            {
                _toaster.Error("Το οργανόγραμμα που επιλέξατε δεν έχει εκδόσεις.");
                SelectedOrganogramma = null;
                IsLoading = false;
                return;
            }
        }
        IsLoading = false;
    }

    protected void OnModalClose()
    {
        // SelectedOrganogrammaVersions is left as it is. With SelectedOrganogramma null, the
        // markup no longer reads it.
        SelectedOrganogrammaId = null;
        SelectedOrganogramma = null;
        IsDetailModalOpen = false;
    }
}
