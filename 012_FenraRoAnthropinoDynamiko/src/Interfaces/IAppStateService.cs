/*
 * Declares shared front-end state: the logged-in user, the selected Ergodotis, the return URL, the
 * layout, a modal flag and options of type T. Changes are set through methods, and events exist
 * for the modal, breadcrumb, allowed-user, app-user, options-ready and selected-Ergodotis changes,
 * so subscribers can react. ReturnUrl and UserLayout have no change event.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Activation;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.Interfaces
{
    /// <summary>
    /// The constraint to FrontEndOptions lets the FrontEndOptions property return an application's
    /// own options subtype.
    /// </summary>
    public interface IAppStateService<T> where T : FrontEndOptions
    {
        event Action OnWindowModalActiveChange;
        event Action OnBreadcrumbChange;
        event Action OnIsUserAllowedInTheAppChange;
        /// <summary>
        /// These two events are Func&lt;Task&gt;, so their handlers return Tasks that can be
        /// awaited, unlike the plain Action events.
        /// </summary>
        event Func<Task> OnAppUserChange;
        event Func<Task> OnFrontEndOptionsReady;
        event Action OnSelectedErgodotisIdChange;
        UserLayout UserLayout { get; set; }
        T FrontEndOptions { get; set; }
        HrisAppActivationStatus HrisAppActivationStatus { get; }
        bool IsUserAllowedInTheApp { get; set; }
        bool WindowModalIsActive { get; }
        AppUserFullInfoDto User { get; }
        string ReturnUrl { get; }
        int SelectedErgodotisId { get; }
        ErgodotisPlainDto SelectedErgodotis { get; }
        void SetReturnUrl(string returnUrl);
        void SetUser(AppUserFullInfoDto loggedUser);
        void SetFrontEndOptionsReady();
        void SetSelectedErgodotis(ErgodotisPlainDto selectedErgodotis);
        void SetWindowModal(bool showModal);
        /// <summary>
        /// Takes a list of ErgodotisPlainDto; it is the only method that returns a Task.
        /// </summary>
        Task ReloadState(List<ErgodotisPlainDto> ergodotes);
        void PersistState();
        void ClearState();
    }
    
}
