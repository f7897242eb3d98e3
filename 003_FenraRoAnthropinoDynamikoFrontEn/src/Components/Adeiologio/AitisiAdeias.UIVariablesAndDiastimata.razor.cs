/*
 * Derives the component's UI flags (button, section and table visibility) from Model, the current
 * user and the AdeiesOptions held by _appStateSrv. SetUIVariables computes them all in one pass
 * and also stores the date range spanned by the intervals. When the intervals change,
 * _OnDiastimaChanged replaces Model.DiastimataAdeias and recomputes that range, reloading employee
 * data if the start moved and raising a one-render reload flag for the limits table. OnSaveClicked
 * chooses between opening a dialog and running the save action.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster.Core.Models;
using Telerik.DataSource.Extensions;
using Telerik.Blazor.Components;
using Newtonsoft.Json.Linq;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio;

public partial class AitisiAdeias : ComponentBase, IDisposable
{
    void SetUIVariables()
    {
        // Without a Model every flag keeps whatever value it had before.
        if (Model == null) return;
        IsEditEnabled = Model.CheckEditAitisiEnabledForBasicCases(_appStateSrv.User, _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions);
        IsSxoliaAitisisEditEnabled = Model.CheckSxoliaAitisisEnabled(_appStateSrv.User, _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions);
        // Save is offered when either the basic fields or only the comments can be edited.
        IsSaveButtonVisible = IsEditEnabled || IsSxoliaAitisisEditEnabled;
        IsDeleteButtonVisible = Model.IsAllowedDelete(_appStateSrv.User);
        IsEkdosiApofasisButtonVisible = _CheckEkdosiApofasisButtonVisibility();
        IsAkirosiVisible = Model.IsAllowedAkirosi(_appStateSrv.User, _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions, _appStateSrv.User.IsSubmitAitiseisForOthersEnabled());
        IsAnairesiAkirosisVisible = Model.IsAllowedAnairesiAkirosis(_appStateSrv.User, _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions);

        IsOlikiAnaklisiButtonVisible = Model.IsAllowedAnaklisi(_appStateSrv.User) && !Model.IsAitisiAdeiaPlirosAnaklitea();

        // Needs a non-default ErgazomenosId, plus either a KatastasiAitisis above zero or an
        // admin/Ypeythynos user.
        IsStoixeiaAitisisVisible = (Model.KatastasiAitisis > 0 || _appStateSrv.User.IsAdminOrYpeythynosAdeion()) && Model?.ErgazomenosId != default;
        // Shown for a new model (Id still default) or for one that already has at least one
        // interval, and only when the component has an ErgazomenosId.
        IsOriaVisible = ErgazomenosId is not null && (Model.Id == default || Model.DiastimataAdeias?.Any() == true);
        IsStoixeiaYgeionomikisEpitropisVisible = Model.DiastimataAdeias?.Any(d => d.EidosAdeiasEinaiAnarotiki || d.EidosAdeiasThaProtatheiGiaYgeionomiki) == true;
        // The flag is true if the model already requires the committee or any interval type will
        // be forwarded to it.
        PrepeiNaPaeiYgeionomikiProepilegmeno = Model.PrepeiNaPaeiYgeionomikiEpitropi || Model.DiastimataAdeias?.Any(d => d.EidosAdeiasThaProtatheiGiaYgeionomiki) == true;
        // This only ever sets the model value to true; it is never cleared here, so a user's
        // earlier choice survives.
        if (PrepeiNaPaeiYgeionomikiProepilegmeno)
            Model.PrepeiNaPaeiYgeionomikiEpitropi = true;

        // Submission needs state Nea and an Id above zero, so an unsaved request cannot be
        // submitted.
        IsYpovoliButtonVisible = Model?.KatastasiAitisis == KatastasiAitisis.Nea && Model?.Id > default(int);

        // The section appears if any of these nine checks holds; the Aporipsi and Egkrisi
        // permissions are evaluated only here and are not stored.
        IsButtonsSectionVisible = new bool[] {
                  IsSaveButtonVisible
                , IsDeleteButtonVisible
                , IsEkdosiApofasisButtonVisible
                , IsYpovoliButtonVisible
                , IsAkirosiVisible
                , IsAnairesiAkirosisVisible
                , IsOlikiAnaklisiButtonVisible
                , Model.IsAllowedAporipsi(_appStateSrv.User, _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions)
                , Model.IsAllowedEgkrisi(_appStateSrv.User, _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions)
        }.Any(x => x == true);

        // The lifted comparisons yield false when Model or the approvals list is null.
        IsEgkiseisTableVisible = Model?.KatastasiAitisis >= KatastasiAitisis.Ekkremis && Model?.EgkriseisAitisisAdeias?.Count > default(int);

        MinImerominiaDiastimatosApo = _getMinImerominiaApo();
        MaxImerominiaDiastimatonEos = _getMaxImerominiaEos();
    }

    public bool GetIsSxoliaEgkrisisEnabled(AitisiAdeiasEgkrisiDto aitisiAdeiasEgkrisiDto)
    {
        // The returned list holds the approvals belonging to the viewing user.
        var (isEgkritis, egkriseisAitisis) = Model.IsViewerUserEgkritis(_appStateSrv.User);

        // && binds tighter than ||, so an admin/Ypeythynos user is always enabled; anyone else
        // must be an approver whose approvals include this row's Id.
        return isEgkritis &&
               egkriseisAitisis != null &&
               egkriseisAitisis.Any(g => g.Id == aitisiAdeiasEgkrisiDto.Id) ||
               _appStateSrv.User.IsAdminOrYpeythynosAdeion();
    }

    private async Task _CheckReloadDataAitisisIfImerominiaApoChanged()
    {
        // The old values are captured before recomputing so the two can be compared; a missing end
        // date is treated as the current time.
        var (previousImerominaApo, previousImerominaEos) = (MinImerominiaDiastimatosApo.Date, MaxImerominiaDiastimatonEos.HasValue ? MaxImerominiaDiastimatonEos.Value.Date : DateTime.Now);
        MinImerominiaDiastimatosApo = _getMinImerominiaApo();
        MaxImerominiaDiastimatonEos = _getMaxImerominiaEos();

        // Only a change of start date reloads the employee data for the request.
        if (previousImerominaApo != MinImerominiaDiastimatosApo)
        {
            await _GetStoixeiaErgazomenouGiaAitisi();
        }

        // Either end changing triggers a reload of the limits table.
        if (previousImerominaApo != MinImerominiaDiastimatosApo || previousImerominaEos != MaxImerominiaDiastimatonEos)
        {
            ShouldReloadOriaAdeionTable = true;
            StateHasChanged();
            // Yield so the render queued by this change runs with the flag true, then reset it so
            // the oria table sees the flag as true for only that render.
            await Task.Yield();
            ShouldReloadOriaAdeionTable = false;
        }
    }

    /// <summary>
    /// Example: intervals ending on the 3rd and the 10th give the 10th; with no intervals the
    /// current time is used.
    /// </summary>
    private DateTime _getMaxImerominiaEos()
    {
        return Model?.DiastimataAdeias?.Any() == true
            ? Model.DiastimataAdeias.Max(d => d.GetEos())
            : DateTime.Now;
    }

    /// <summary>
    /// The earliest Apo across intervals; with none, it falls back to CreationTime, or to now when
    /// there is no model.
    /// </summary>
    private DateTime _getMinImerominiaApo()
    {
        return Model?.DiastimataAdeias?.Any() == true
            ? Model.DiastimataAdeias.Min(d => d.Apo)
            : Model?.CreationTime == null ? DateTime.Now : Model.CreationTime;
    }

    private bool _CheckEkdosiApofasisButtonVisibility()
    {
        // An automatically assigned protocol number hides the button.
        if (!string.IsNullOrWhiteSpace(Model.ProtokolloApofasisArithmos) && Model.ProtokolloApofasisIsAuto)
        {
            return false;
        }

        // Without a configured protocol API URL the action cannot be offered.
        if (String.IsNullOrWhiteSpace(_appStateSrv.ProsopikoFrontEndOptions?.ProtocolApiUrl))
        {
            return false;
        }

        return Model?.Id > 0 &&
            Model.KatastasiAitisis == KatastasiAitisis.Egkekrimeni &&
            !Model.IsAitisiAdeiaPlirosAnaklitea() &&
            _appStateSrv.User.IsAdminOrYpeythynosAdeion();
    }

    public async Task OnSaveClicked()
    {
        // Collects the distinct type ids used by the current intervals.
        var eidiAdeiasIdsDiastimaton = Model.DiastimataAdeias.Select(d => d.EidosAdeiasId).Distinct();
        var hasYpoxreotikoEggrafo = EidiAdeias.Where(e => eidiAdeiasIdsDiastimaton.Contains(e.Id))
            .Any(se => se.ProtypaEggrafa.Any(e => e.Ypoxreotiko));
        // Example: a new request (Id 0) whose selected types have no mandatory template document
        // opens the create-and-submit dialog; otherwise Save runs directly.
        if (Model.Id == default && !hasYpoxreotikoEggrafo)
        {
            Dialogs["IsCreateAndYpovoliDialogOpen"] = true;
        }
        else
        {
            await _OnEktelesiEnergeiasClicked(AitisiAdeiasActions.Save);
        }
    }

    public async Task _OnDiastimaChanged(List<AitisiAdeiasDiastimaDto> allDiastimata)
    {
        // Ids of zero or below belong to intervals with no type chosen yet and are ignored.
        var selectedEidiIds = allDiastimata
            .Select(d => d.EidosAdeiasId)
            .Where(id => id > 0);

        var currentlySelectedEidi = EidiAdeias
            .Where(e => selectedEidiIds.Contains(e.Id));

        IsStoixeiaYgeionomikisEpitropisVisible = currentlySelectedEidi.
            Any(e => e.EinaiAnarotiki || e.ThaProtatheiGiaYgeionomiki);

        // This must precede the range check, because the min/max helpers read
        // Model.DiastimataAdeias.
        Model.DiastimataAdeias = allDiastimata;

        await _CheckReloadDataAitisisIfImerominiaApoChanged();
    }
}
