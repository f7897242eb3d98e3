/*
 * Merges several selected debtors into one chosen as primary. OnPrimaryOfeiletisChanged keeps the
 * Id of the first selected item as the target, or null when the selection is empty.
 * OnMergeOfeiletes asks for confirmation and sends the other ids and the target in a reused
 * request. It then shows a success or error toast and closes the modal, and the parent is told to
 * reload only on success.
 */
using FenraRo.Core.Models.Common;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Ofeileths.MergeOfeiletes;

public partial class MergeOfeiletes : ComponentBase
{
    [Parameter] public IEnumerable<OfeilethsDto> SelectedOfeiletes { get; set; }
    [Parameter] public EventCallback<bool> CloseModal { get; set; }
    [Parameter] public EventCallback<bool> ReloadData { get; set; }

    [Inject] public OfeiletesHttpService OfeiletesHttpSrv { get; set; }
    [Inject] public IToaster ToasterSrv { get; set; }
    [CascadingParameter] public DialogFactory Dialogs { get; set; }

    private long? PrimaryOfeiletisId { get; set; }
    private bool IsLoading { get; set; }

    private void OnPrimaryOfeiletisChanged(IEnumerable<OfeilethsDto> val)
    {
        PrimaryOfeiletisId = null;
        if (val.Any())
        {
            PrimaryOfeiletisId = val.FirstOrDefault().Id;
        }

        StateHasChanged();
    }

    /// <summary>
    /// One instance is reused across merges; Items and TargetOfeilethsId are overwritten on each
    /// one.
    /// </summary>
    private OfeilethsMergeRequest Request = new OfeilethsMergeRequest();

    /// <summary>
    /// Does nothing when no primary is chosen or when the user declines the dialog.
    /// </summary>
    private async void OnMergeOfeiletes()
    {
        if (PrimaryOfeiletisId.HasValue)
        {
            if ( await Dialogs.ConfirmAsync("Οι οφειλέτες πρόκειται να συγχωνευθούν. Είστε σίγουροι;", "Συγχώνευση"))
            {
                IsLoading = true;
                StateHasChanged();
                // The primary is left out of Items, so it remains as the merge target.
                Request.Items = SelectedOfeiletes.Select(x => x.Id).Where(x => x != PrimaryOfeiletisId).ToList();
                Request.TargetOfeilethsId = PrimaryOfeiletisId.Value;

                OfeilethsSearchResponse result = await OfeiletesHttpSrv.MergeAsync(Request);
                if (result != null && result.StatusCode == MethodStatusCode.Success)
                {
                    ToasterSrv.Success("Η συγχώνευση οφειλετών ολοκληρώθηκε επιτυχώς!");
                    await CloseModal.InvokeAsync(true);
                    await ReloadData.InvokeAsync(true);
                }
                else
                {
                    // result may be null, and the message part is then empty.
                    ToasterSrv.Error($"Η συγχώνευση οφειλετών απέτυχε. {result?.Message}");
                }

                IsLoading = false;
                StateHasChanged();
                // Runs after failure too, so the modal closes in either case.
                await CloseModal.InvokeAsync(true);
            }
        }
    }
}
