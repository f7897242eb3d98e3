/*
 * Code-behind for a Blazor component that lists application users, deletes them after
 * confirmation, edits one in a modal and imports users from the authentication source.
 * OnInitializedAsync builds the role choices and then calls LoadData, which fills CurrentUserInfo
 * and AppUsers either from UsersHttpService or, when IsDev is true, from two fixed in-memory
 * users. Deleting, closing the modal with needReload set, and importing a user all end by calling
 * LoadData again, so the list is refetched rather than patched locally. OnDelete relies on
 * IdToDelete already holding an id and on CurrentUserInfo having been loaded.
 */
using FenraRo.Blazor.NorlaVex.Helpers;
using FenraRo.Blazor.NorlaVex.Models.Dto;
using FenraRo.Blazor.NorlaVex.Models.Enums;
using FenraRo.Blazor.NorlaVex.Services;
using FenraRo.Core.Models;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using Microsoft.JSInterop;

using Sotsera.Blazor.Toaster;

using Telerik.Blazor;

namespace FenraRo.Blazor.NorlaVex.Components.ApplicationUsers
{
    public partial class ApplicationUsersList
    {
        /// <summary>
        /// Set by LoadData; OnDelete reads its Id, so a delete before the first load completes
        /// would fail on null.
        /// </summary>
        private ApplicationUserDto CurrentUserInfo;
        private List<ApplicationUserDto> AppUsers;
        private List<ApplicationUserDto> AppUsersNotInApp;
        /// <summary>
        /// Starts as an empty DTO so SelectedRolos can be read before any user is picked; after
        /// OnCloseModal sets it to null, SelectedRolos throws until it is reassigned.
        /// </summary>
        private ApplicationUserDto SelectedUser = new ApplicationUserDto();
        private bool IsLoading;
        private string IdToDelete;
        private bool IsEditingUser;
        private bool IsAddingUserFromAuth;
        /// <summary>
        /// Role number paired with its display name, for example 2 with "Υπάλληλος".
        /// </summary>
        private List<Pair<int, string>> Roloi;

        [Parameter] public bool IsDev { get; set; }
        [Parameter] public string PageTitle { get; set; }
        [Parameter] public bool ShowPermissions { get; set; }

        [CascadingParameter] public DialogFactory Dialogs { get; set; }

        /// <summary>
        /// Reads and writes the role on SelectedUser itself, so binding to this property changes
        /// the selected DTO in place.
        /// </summary>
        private AppRoles SelectedRolos
        {
            get => SelectedUser.AppRole;
            set
            {
                SelectedUser.AppRole = value;
            }
        }

        [Inject] private UsersHttpService UsersHttpService { get; set; }

        [Inject] private IToaster Toaster { get; set; }

        protected override async Task OnInitializedAsync()
        {
            Roloi = EnumsHelper.GetDisplayNamesList<AppRoles>();
            await LoadData();
        }

        private async Task LoadData()
        {
            // Reset only after both fetches succeed; if a call throws, IsLoading stays true.
            IsLoading = true;

            // With IsDev true no HTTP call is made, and the first fixed user shares the current
            // user's Id, so the self-delete guard can be exercised.
            if (!IsDev)
            {
                //Φέρνω πρώτα τα στοιχεία του τρέχοντος χρήστη.
                CurrentUserInfo = await UsersHttpService.GetMyUserInfo();

                AppUsers = await UsersHttpService.GetAll();

            }
            else
            {
                CurrentUserInfo = new ApplicationUserDto()
                {
                    Id = "09f7819f-7a43-417b-8975-ef526665ba65",
                    FullName = "Web Devs",
                    Email = "web@devteam.example",
                    AppRole = AppRoles.Ypallilos
                };

                AppUsers = new List<ApplicationUserDto>()
                {
                    new ApplicationUserDto
                    {
                        AppRole = AppRoles.SuperAdmin,
                        Email = "web@devteam.example",
                        Id = "09f7819f-7a43-417b-8975-ef526665ba65",
                        FullName = "Web Devs",
                        IsReadOnly = false,
                        CanDelete = true,
                        CanCancel = true,
                        CanCreateOikothen = true,
                        CanCancelOikothen = true,
                        CanCreateXK = true,
                        CanCreateApodeixh = true,
                        CanCancelApodeixh = true,
                        ShowOikothenParameters = true
                    },
                    new ApplicationUserDto
                    {
                        AppRole = AppRoles.Ypallilos,
                        Email = "test@devteam.example",
                        Id = "09f7819f-7a43-417b-8975-ef526665ba64",
                        FullName = "Test Users",
                        IsReadOnly = true,
                        CanDelete = false,
                        CanCancel = false,
                        CanCreateOikothen = false,
                        CanCancelOikothen = false,
                        CanCreateXK = false,
                        CanCreateApodeixh = false,
                        CanCancelApodeixh = false,
                        ShowOikothenParameters = false
                    }
                };
            }

            IsLoading = false;
            // LoadData is also reached from async void handlers, whose completion Blazor does not
            // await before rendering, so the refresh is requested here.
            StateHasChanged();
        }

        private async Task OnDelete()
        {
            // Declining the dialog only clears the pending id and deletes nothing.
            if (await Dialogs.ConfirmAsync("Είστε σίγουροι πως θέλετε να διαγράψετε το χρήστη;", "Διαγραφή"))
            {
                if (IdToDelete != null)
                {
                    //Προσθέτω ασφάλεια ώστε ο χρήστης να μη διαγράψει τον εαυτό του.
                    if (IdToDelete == CurrentUserInfo.Id)
                    {
                        Toaster.Warning("Δε μπορείτε να διαγράψετε τον τρέχων χρήστη.");
                        IdToDelete = null;
                    }
                    else
                    {
                        // Awaited before the reload so the refetched list no longer holds the
                        // removed user.
                        await UsersHttpService.Delete(IdToDelete);
                        IdToDelete = null;
                        await LoadData();
                    }
                }
            }
            else
            {
                IdToDelete = null;
            }
        }

        private async void OnCloseModal(bool needReload)
        {
            // The selection is always dropped on close; the list is refetched only when needReload
            // is true.
            IsEditingUser = false;
            SelectedUser = null;
            StateHasChanged();
            if (needReload) await LoadData();
        }


        private async void OnGetUsersInAuthButNotInApp()
        {
            // Set before the request so the import view opens while the candidates are still
            // loading.
            IsAddingUserFromAuth = true;

            AppUsersNotInApp = await UsersHttpService.GetUsersInAuthButNotInApp();
            StateHasChanged();
        }


        private async void OnGetUsersInAuthButNotInAppSubmitted(ApplicationUserDto user)
        {
            if (user != null)
            {
                // The import view closes before the import call; a null user leaves it open and
                // only warns.
                IsAddingUserFromAuth = false;

                await UsersHttpService.ImportUserFromAuth(user);

                await LoadData();
            }
            else
            {
                Toaster.Warning("Δεν υπάρχει επιλεγμένος χρήστης.");
            }
        }

    }
}
