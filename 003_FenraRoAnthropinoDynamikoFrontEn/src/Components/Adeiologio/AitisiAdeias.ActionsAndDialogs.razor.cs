/*
 * Code-behind for the leave application page: it runs create, save, submit, delete and similar
 * actions through the leave HTTP service, then either navigates to the record or refreshes the
 * page. It also loads the selected employee's data and leave types, keeps confirmation dialog
 * flags in a keyed ExpandoObject, and builds the print menu. Confirmation dialogs report back
 * through _OnConfirmationResultReceived, which closes the flag and re-enters
 * _OnEktelesiEnergeiasClicked. Choosing an employee runs SetUIVariables and then
 * _GetStoixeiaErgazomenouGiaAitisi.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Models;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Sotsera.Blazor.Toaster;
using System.Dynamic;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;
using FenraRo.AnthropinoDynamiko.Abstractions;
using Microsoft.AspNetCore.Components.Forms;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.Core.Extensions;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio
{
  public partial class AitisiAdeias : ComponentBase, IDisposable
  {
    #region MethodsUI

    /// <summary>
    /// Runs one action on the current application and refreshes the page. CreateAndYpovoli is split
    /// into Save and then Ypovoli on the saved model. If the submit fails, the successful save
    /// result is kept as the response, so the page still moves to the newly saved record.
    /// </summary>
    public async Task _OnEktelesiEnergeiasClicked(AitisiAdeiasActions action)
    {
      // Delete skips form validation, so a record with an invalid form can still be deleted.
      var isDiagrafi = action == AitisiAdeiasActions.Delete;
      // Captured before the call because Model is replaced by the server's copy later; a default
      // Id means the application has not been stored yet.
      var isNew = Model.Id == default;

      //Validation before submitting aitisi
      if (!isDiagrafi && !_editContext.Validate())
      {
        _toaster.Error("H φόρμα της Αίτησης Αδείας δεν είναι Έγκυρη, συνεπώς δε μπορεί να υποβληθεί");
        return;
      }


      IsLoading = true;

      Core.Models.MethodResult<AitisiAdeiasDto> response;

      if (action == AitisiAdeiasActions.CreateAndYpovoli)
      {
        //Create the aitisi first and then submit it
        response = await _aitisiAdeiasHttpService
          .EktelesiEnergeiasAitisisAdeias(AitisiAdeiasActions.Save, Model);

        if (response != null && response.Status == Core.Models.Common.MethodStatusCode.Success)
        {
          var ypovoliResponse = await _aitisiAdeiasHttpService
            .EktelesiEnergeiasAitisisAdeias(AitisiAdeiasActions.Ypovoli, response.Model);

          if (ypovoliResponse != null && ypovoliResponse.Status == Core.Models.Common.MethodStatusCode.Success)
            response = ypovoliResponse;
        }
      }
      else
      {
        response = await _aitisiAdeiasHttpService
          .EktelesiEnergeiasAitisisAdeias(action, Model);
      }

      // On a failed status only the loading flag is cleared; Model, dialogs and tables keep their
      // current state.
      if (response.Status != Core.Models.Common.MethodStatusCode.Success)
      {
        IsLoading = false;
        return;
      }


      if (action == AitisiAdeiasActions.Delete)
      {
        _navManager.NavigateTo("/Adeiologio", false);
      }

      // For every action except Delete, the returned DTO replaces Model, so the Id, state and
      // intervals used below come from the server.
      if (action != AitisiAdeiasActions.Delete && response != null)
        Model = response.Model;

      IsLoading = false;

      //If the Aitisi has just been created, navigate to it
      //Else update UI variables Display etc...
      if (isNew || action == AitisiAdeiasActions.CreateNaYpovlithikeAbAnaklisi ||
        action == AitisiAdeiasActions.CreateNaYpovlithikeIsaxeri)
      {
        // A new record, or one of the two Create actions, opens the record's own page with the
        // returned Id; for example, a save returning Id 42 goes to /Adeiologio/AitisiAdeias/42.
        _navManager.NavigateTo($"/Adeiologio/AitisiAdeias/{Model.Id}", false);
      }
      else
      {
        // SetUIVariables runs only once the user and leave options are loaded;
        // OnErgazomenosSelectedChanged uses the same guard.
        if (_appStateSrv.User != null && _appStateSrv.ProsopikoFrontEndOptions != null
          && _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions != null)
        {

          SetUIVariables();
        }


        await _GetStoixeiaErgazomenouGiaAitisi();

        // Set true and rendered here so the limits table reloads; it is reset to false below
        // before the documents load.
        ShouldReloadOriaAdeionTable = true;
        StateHasChanged();
      }
      //This call here has to stay, else the table uses the default ascending values
      //This stops the table from reloading based on the defaults
      //And re-uses the initial query we do, based on the bellow method
      ShouldReloadOriaAdeionTable = false;
      // Documents and the print menu are rebuilt on both branches, so a state change such as
      // approval adds the decision printouts.
      await _loadEggrafaAdeias();
      _InitializeReports();

    }

    /// <summary>
    /// Reloads the whole component only for a notification with entity type "AitisiAdeias" and this
    /// application's id, and only while the form has no unsaved edits; an EntityId that does not
    /// parse as an integer is ignored.
    /// </summary>
    private async void _OnIncomingNotification(object caller, NotificationInAppDto e)
    {
      if (e != null && int.TryParse(e.EntityId, out int entityId))
      {
        //Update Aitisi in UI only if the Notification comes from this particular Aitisi
        if (entityId == AitisiAdeiasId && e.EntityType == "AitisiAdeias" && !_editContext.IsModified())
        {
          await InitializeComponent();
          StateHasChanged();
        }
      }
    }


    /// <summary>
    /// Closes the dialog by its key first. A declined CreateAndYpovoli still saves the application
    /// without submitting it, any confirmed dialog runs its action, and any other decline does
    /// nothing.
    /// </summary>
    public async Task _OnConfirmationResultReceived(bool confirmed, string dialogToHandle, AitisiAdeiasActions action)
    {
      Dialogs[dialogToHandle] = false;

      {
        if (action == AitisiAdeiasActions.CreateAndYpovoli && !confirmed)
          await _OnEktelesiEnergeiasClicked(AitisiAdeiasActions.Save);

        else if (confirmed)
          await _OnEktelesiEnergeiasClicked(action);
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Stores the chosen employee, recomputes UI flags and reloads that employee's data;
    /// _AssignErgazomenosGiaNeaAitisi also calls it to preselect the logged-in employee.
    /// </summary>
    public async Task OnErgazomenosSelectedChanged(int? ergazomenosId)
    {
      ErgazomenosId = ergazomenosId;
      if (_appStateSrv.User != null && _appStateSrv.ProsopikoFrontEndOptions != null
        && _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions != null)
      {
        SetUIVariables();
      }

      await _GetStoixeiaErgazomenouGiaAitisi();
    }

    /// <summary>
    /// A null or non-positive id clears the snapshot and positions, sets an empty leave-type list,
    /// and leaves IsLoading untouched.
    /// </summary>
    private async Task _GetStoixeiaErgazomenouGiaAitisi()
    {
      if (ErgazomenosId != null && ErgazomenosId > 0)
      {
        IsLoading = true;

        // The reference date is the start of the first leave interval, or the creation time when
        // there are no intervals.
        var ergazomenosByDateRequest = new ErgazomenosWithDateRequest()
        {
          ErgazomenosId = ErgazomenosId.Value,
          ImerominiaPouAfora = Model.DiastimataAdeias?.FirstOrDefault()?.Apo ?? Model.CreationTime,
        };

        // Positions are requested for that same date as a one-element id list.
        var topothetiseisRequest = new ErgazomenoiWithDateRequest()
        {
          OnDate = ergazomenosByDateRequest.ImerominiaPouAfora,
          ErgazomenoiIds = new List<int> { ergazomenosByDateRequest.ErgazomenosId }
        };


        //Generic fetching of info to fill in the paneles
        ErgazomenosSnapshot = await _ergazomenosHttpService.GetErgazomenosProsopikoSnapshot(ergazomenosByDateRequest);
        TheseisErgazomenou = await _ergazomenosHttpService.GetTopothetiseisErgazomenon(topothetiseisRequest);

        // Leave types use MinImerominiaDiastimatosApo as their reference date, which can differ
        // from the date used above.
        var eidiAdeiasAitisisRequest = new EidiAdeiasAitisisRequest()
        {
          ErgazomenosId = ErgazomenosId.Value,
          AitisiAdeiasId = Model.Id,
          ImerominiaAnaforas = MinImerominiaDiastimatosApo,
        };

        //Fetch Eidi Adeion for Ergazomeno
        // The page holds two loaders of the leave types; the fuller one (LoadEidiAdeias, with the
        // hourly and combination filters) is used.
        await LoadEidiAdeias(eidiAdeiasAitisisRequest);


        //Fetch Proistamenos
        if (TheseisErgazomenou.Any())
        {
          // Keeps only positions flagged Proistamenou; when the employee has no positions, the
          // previous list stays as it was.
          TheseisPouEinaiProistamenosOrEpoptis = TheseisErgazomenou.Where(t => t.Proistamenou).ToList();
        }
        IsLoading = false;

      }

      else
      {
        ErgazomenosSnapshot = null;
        TheseisErgazomenou = null;
        // An empty list rather than null, so bound leave-type lists render with no items.
        EidiAdeias = new List<EidosAdeiasDto>();
      }

    }

    /// <summary>
    /// Only records the clicked position's unit; the completed-task await keeps the method
    /// asynchronous for its callers.
    /// </summary>
    private async Task OnProvoliPosostonApousiasClicked(ThesiErgazomenouDto thesi)
    {
      SelectedMonadaIdGiaProvoliApousion = thesi.MonadaId;

      await Task.CompletedTask;

    }

    /// <summary>
    /// Dialog flags sit in an ExpandoObject so Telerik components can bind to them by name. The
    /// keys here must match the strings used by _OnConfirmationResultReceived and
    /// OnDeleteButtonClicked.
    /// </summary>
    // The dialog flags' keys, named as their Dialogs entries.
    private bool IsAkirosiDialogOpen => (bool)Dialogs[nameof(IsAkirosiDialogOpen)];
    private bool IsAnairesiAkirosisDialogOpen => (bool)Dialogs[nameof(IsAnairesiAkirosisDialogOpen)];
    private bool IsDeleteDialogOpen => (bool)Dialogs[nameof(IsDeleteDialogOpen)];
    private bool IsOlikiAnaklisiDialogOpen => (bool)Dialogs[nameof(IsOlikiAnaklisiDialogOpen)];
    private bool IsEkdosiApofasisDialogOpen => (bool)Dialogs[nameof(IsEkdosiApofasisDialogOpen)];
    private bool IsEgkrisiDialogOpen => (bool)Dialogs[nameof(IsEgkrisiDialogOpen)];
    private bool IsAporripsiDialogOpen => (bool)Dialogs[nameof(IsAporripsiDialogOpen)];
    private bool IsYpovoliDialogOpen => (bool)Dialogs[nameof(IsYpovoliDialogOpen)];

    /// <summary>
    /// Every flag starts false. The values are stored as boxed bools, which the properties above
    /// read back by casting.
    /// </summary>
    private void _InitializeConfirmationDialogs()
    {
      //Exlicit delcaration to work with Telerik Razor components dynamic bindings
      Dialogs = new ExpandoObject();
      Dialogs.Add("IsAkirosiDialogOpen", false);
      Dialogs.Add("IsAnairesiAkirosisDialogOpen", false);
      Dialogs.Add("IsDeleteDialogOpen", false);
      Dialogs.Add("IsOlikiAnaklisiDialogOpen", false);
      Dialogs.Add("IsEkdosiApofasisDialogOpen", false);
      Dialogs.Add("IsEgkrisiDialogOpen", false);
      Dialogs.Add("IsAporripsiDialogOpen", false);
      Dialogs.Add("IsYpovoliDialogOpen", false);
      Dialogs.Add("IsCreateAndYpovoliDialogOpen", false);
    }

    /// <summary>
    /// Builds the print menu from the first interval's report description and report id. For
    /// example, Id 42 with report id 7 gives /ProsopikoViewReports/ReportAitisiAdeias/42/7; with no
    /// report id the suffix is omitted, and with no description the default title is used.
    /// </summary>
    private void _InitializeReports()
    {
      var reportDiastima =
        Model.DiastimataAdeias
        ?.Select(d => new
        {
          d.EidosAdeiasReportId,
          d.ReportPerigrafi,
        })
        .FirstOrDefault();

      AitisiReports = new List<ReportMenuItem>()
      {
        new ReportMenuItem()
        {
          Section = "Εκτυπώσεις",
          SubSectionList = new List<ReportMenuItem>()
            {
              new ReportMenuItem()
              {
                Section = reportDiastima != null && !string.IsNullOrEmpty(reportDiastima.ReportPerigrafi)
                ? reportDiastima.ReportPerigrafi : "Εκτύπωση Αίτησης",
                Page = $"/ProsopikoViewReports/ReportAitisiAdeias/{Model.Id}" +
                $"{(reportDiastima?.EidosAdeiasReportId != null ? $"/{reportDiastima.EidosAdeiasReportId}" : "")}"
              },
            }
        },
      };


      // Approved applications add the decision printout, plus the regular-leave decision when any
      // interval's leave type is regular. Both entries are hidden from users who are employees.
      if (Model.KatastasiAitisis == KatastasiAitisis.Egkekrimeni)
      {
        //Append...
        var ekresis = AitisiReports.FirstOrDefault(m => m.Section == "Εκτυπώσεις");
        if (ekresis != null)
        {
          var isKaniniki = Model.DiastimataAdeias.Any(d => d.EidosAdeiasEinaiKanoniki);

          ekresis.SubSectionList.Add(new ReportMenuItem()
          {
            Section = "Εκτύπωση Απόφασης",
            Page = $"/ProsopikoViewReports/ReportApofasisAdeias/{Model.Id}",
            IsVisible = !_appStateSrv.User.IsErgazomenos(),
          });

          if (isKaniniki)
          {
            ekresis.SubSectionList.Add(new ReportMenuItem()
            {
              Section = "Εκτύπωση Απόφασης Κανονικής",
              Page = $"/ProsopikoViewReports/ReportApofasisAdeiasKanonikis/{Model.Id}",
              IsVisible = !_appStateSrv.User.IsErgazomenos()
            });
          }
        }
      }
    }

    /// <summary>
    /// Sends a one-item subset filtered on this application's Id, stores the returned errors, then
    /// reloads the whole component.
    /// </summary>
    private async Task OnAnadomisiEgkriseonClicked()
    {
      var filter = new SubsetRequest(1);

      filter.SetFilter("Id", Model.Id.ToString());


      Errors = await _aitisiAdeiasHttpService.AnadomisiEgkriseonAitiseon(filter);
      await InitializeComponent();
    }

    /// <summary>
    /// Clears the user's unread notifications for this entity type and this application's id.
    /// </summary>
    private async Task _ClearUnreadNotificationsOfUser()
    {
      await _notificationsService.ClearUnreadNotifications(new NotificationInAppDto()
      {
        EntityType = nameof(AitisiAdeias),
        EntityId = Model.Id.ToString(),
      });

    }

    /// <summary>
    /// Only users who are employees have their own ErgazomenosId preselected; other users choose an
    /// employee themselves.
    /// </summary>
    private async Task _AssignErgazomenosGiaNeaAitisi()
    {
      if (_appStateSrv.User.IsErgazomenos())
      {
        //Sets the ErgazomenosId for the User is creating a new Aitisi
        await OnErgazomenosSelectedChanged(_appStateSrv.User.ErgazomenosId);

      }

      await Task.CompletedTask;
    }

    /// <summary>
    /// Maps the application state to a color name for the markup; null or unlisted states fall back
    /// to "info".
    /// </summary>
    private string KatastasiAitisisToColor(KatastasiAitisis? katastasiAitisis)
    {
      return katastasiAitisis switch
      {
        KatastasiAitisis.Nea => "primary",
        KatastasiAitisis.Ekkremis => "secondary",
        KatastasiAitisis.Lathos => "warning",
        KatastasiAitisis.Aporriptea => "danger",
        KatastasiAitisis.Egkekrimeni => "success",
        _ => "info",
      };
    }

    /// <summary>
    /// Loads the deletion dependencies before setting the flag, so DeleteAitisiArgs is already
    /// filled when the delete dialog opens.
    /// </summary>
    private async Task OnDeleteButtonClicked()
    {
      //Request Delete Barrier Dependencies
      DeleteAitisiArgs = await _aitisiAdeiasHttpService
                                    .GetAitisiAdeiasDeletionArgs(new AitisiAdeiasDeleteDependenciesRequest()
                                    {
                                      AitisiAdeiasId = Model.Id,
                                    });


      Dialogs["IsDeleteDialogOpen"] = true;
    }
    #region UI Methods

    private void NavigateBack()
    {

      _navManager.NavigateTo("/Adeiologio", false);
    }
    private void NavigateHome()
    {
      _navManager.NavigateTo("/", false);
    }

    private void OnDilosiAnaplirosisClicked()
    {
      IsDilosiAnaplirosisModalOpen = true;
    }

    private void OnModalAnapliroseisClosed()
    {
      IsDilosiAnaplirosisModalOpen = false;
    }

    /// <summary>
    /// Reloads DdictUserProfile of currently logged in AppUserDto if
    /// That AppUserDto has been updated. Mostly related to he/she being
    /// an employee....
    /// </summary>
    private async Task ReloadProfileInfo()
    {
      // The profile is refetched and stored only when the page's employee is the logged-in user's
      // own employee record.
      if (_appStateSrv.User != null && ErgazomenosId == _appStateSrv.User.ErgazomenosId)
      {
        var user = await _userProfileHttpService.GetUserProfileInfo();
        _appStateSrv.SetUser(user);
      }
    }
    #endregion
    #endregion
  }
}
