/*
 * Part of the leave-request component that fetches and narrows the leave types offered for
 * selection, and wires field edits and action buttons to the shared form state. Field handlers
 * write straight into Model or forward to shared helpers. Most buttons only set a flag in the
 * Dialogs dictionary, keyed by the name of the matching dialog property, so a confirmation dialog
 * opens first. Revoking a rejection skips the dialog and runs its action at once.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FluentValidation;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Options;
using Telerik.Blazor.Components;
using Telerik.DataSource.Extensions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio;

public partial class AitisiAdeias
{
    /// <summary>
    /// Static markup shared by every instance, since the text does not depend on the request being
    /// shown.
    /// </summary>
    private static readonly RenderFragment<TooltipTemplateContext> AkirosiTooltipTemplate = context => builder =>
        builder.AddMarkupContent(0, "<p>Η αίτηση μπορεί να ακυρωθεί από τον εργαζόμενο μέχρι και την ημέρα υποβολής της.</p>");

    /// <summary>
    /// Gets the full list from the HTTP service, then narrows FilteredEidiAdeias in two passes: by
    /// hourly mode, then by the intervals already in Model.DiastimataAdeias.
    /// </summary>
    private async Task LoadEidiAdeias(EidiAdeiasAitisisRequest request)
    {
        EidiAdeias = await _eidosAdeiasHttpService.GetEidiAdeiasGiaAitisiAdeias(request);

        // Hourly requests only offer the eidi adeias that allow hours
        if (AitisiAdeiasNavigationParams?.Oligoori == true)
        {
            // A null navigation-params object counts as not hourly, so the else branch keeps every
            // type.
            FilteredEidiAdeias = EidiAdeias.Where(e => e.EpitrepeteOriaia).ToList();
        }
        else
        {
            FilteredEidiAdeias = EidiAdeias.ToList();
        }

        // Filters adeies taken with other adeies
        if (Model.DiastimataAdeias?.Any(d => d.EidosAdeiasSyndyazetaiMeAllaEidiAdeias) == true)
        {
            // If any existing interval uses a combinable type, only combinable types stay offered.
            FilteredEidiAdeias = FilteredEidiAdeias.Where(e => e.SyndyazetaiMeAllaEidiAdeias).ToList();
        }
        else if (Model.DiastimataAdeias is not null && Model.DiastimataAdeias.Any())
        {
            // Reached only when intervals exist and none is combinable; the offer is then locked
            // to the first interval's type, e.g. intervals of type 5 leave only the type with Id
            // 5, or an empty list if the service did not return it.
            if (!Model.DiastimataAdeias.Any(d => d.EidosAdeiasSyndyazetaiMeAllaEidiAdeias))
            {
                var existingEidosAdeias = Model.DiastimataAdeias.Select(d => d.EidosAdeiasId).FirstOrDefault();
                FilteredEidiAdeias = FilteredEidiAdeias.Where(e => e.Id == existingEidosAdeias).ToList();
            }
        }

        // Requests a re-render so the selection controls show the narrowed list after the await.
        StateHasChanged();
    }

    /// <summary>
    /// Builds a per-approval tooltip that shows that approval's rule description as text content.
    /// </summary>
    private static RenderFragment<TooltipTemplateContext> EgkrisiTooltipTemplate(AitisiAdeiasEgkrisiDto egkrisi) => context => builder =>
        builder.AddContent(0, egkrisi.AitisiAdeiasEgkrisiRithmisiPerigrafi);

    /// <summary>
    /// Writes the edited comment directly onto the approval object held in the component.
    /// </summary>
    private static void OnEgkrisiScholioChanged(AitisiAdeiasEgkrisiDto egkrisi, string value)
    {
        egkrisi.Scholio = value;
    }

    #region Fields

    private async Task OnErgazomenosChanged(int? id)
    {
        await OnErgazomenosSelectedChanged(id);
    }

    private void OnProtokolloAitisisImerominiaChanged(DateTime? value)
    {
        Model.ProtokolloAitisisImerominia = value;
    }

    private void OnProtokolloAitisisArithmosChanged(string value)
    {
        Model.ProtokolloAitisisArithmos = value;
    }

    private void OnProtokolloApofasisImerominiaChanged(DateTime? value)
    {
        Model.ProtokolloApofasisImerominia = value;
    }

    private void OnProtokolloApofasisArithmosChanged(string value)
    {
        Model.ProtokolloApofasisArithmos = value;
    }

    private async Task OnDiastimataChanged(List<AitisiAdeiasDiastimaDto> allDiastimata)
    {
        await _OnDiastimaChanged(allDiastimata);
    }

    private void OnScholioChanged(string value)
    {
        Model.Scholio = value;
    }

    #endregion

    #region Buttons

    /// <summary>
    /// The action runs at once, with no confirmation dialog.
    /// </summary>
    private async Task OnRevokeRejectionButtonClicked()
    {
        await _OnEktelesiEnergeiasClicked(AitisiAdeiasActions.AnairesiAporripsis);
    }

    private void OnDeleteAitisiAdeiasButtonClicked()
    {
        // The dictionary key is the property's name, so renaming the property keeps key and dialog
        // in step.
        Dialogs[nameof(IsDeleteDialogOpen)] = true;
    }

    private void OnIssueDecisionButtonClicked()
    {
        Dialogs[nameof(IsEkdosiApofasisDialogOpen)] = true;
    }

    private void OnSubmitButtonClicked()
    {
        Dialogs[nameof(IsYpovoliDialogOpen)] = true;
    }

    private void OnCancelButtonClicked()
    {
        Dialogs[nameof(IsAkirosiDialogOpen)] = true;
    }

    private void OnRevocationButtonClicked()
    {
        Dialogs[nameof(IsOlikiAnaklisiDialogOpen)] = true;
    }

    private void OnRevokeCancellationButtonClicked()
    {
        Dialogs[nameof(IsAnairesiAkirosisDialogOpen)] = true;
    }

    private void OnRejectButtonClicked()
    {
        Dialogs[nameof(IsAporripsiDialogOpen)] = true;
    }

    private void OnApproveButtonClicked()
    {
        Dialogs[nameof(IsEgkrisiDialogOpen)] = true;
    }

    #endregion
}
