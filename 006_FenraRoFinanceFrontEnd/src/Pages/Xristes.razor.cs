/*
 * A Blazor page that loads the application's users and a list of users still missing from it, and
 * lets the signed-in person edit, delete or bulk-import them. Each change is sent through
 * XristesApiSrv; a confirmed delete and an import then reload both lists through GetPageData.
 * IsLoading is set around each reload so the markup can show progress.
 */
using FenraRo.Finance.Core.Abstractions.Xristes;
using FenraRo.Finance.FrontEnd.Services.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenraRo.Finance.FrontEnd.Pages
{
    [Authorize]
    public partial class Xristes : ComponentBase
    {
        #region INJECTED SERVICES

        [Inject] protected IToaster ToasterSrv { get; set; }
        [Inject] protected XristesApiService XristesApiSrv { get; set; }
        [Inject] protected ApodeixeisEsodonHttpService ApodeixeisEsodonHttpSrv { get; set; }
        #endregion

        /// <summary>
        /// Supplied by an ancestor component as a cascading value; OnDelete needs it to ask for
        /// confirmation.
        /// </summary>
        [CascadingParameter]
        public Telerik.Blazor.DialogFactory Dialogs { get; set; }

        //- PROPERTIES ======================================================= >>
        private int PageSize = 10;


        public ICollection<AppUserDto> MissingUsers { get; set; }
        public ICollection<XristisDto> AppUsers { get; set; }


        public bool IsAdding { get; set; } = false;
        public bool IsLoading { get; set; } = false;
        public bool IsEditing { get; set; } = false;
        public bool IsDeleting { get; set; } = false;
        public int DeleteUserId { get; set; }
        public Telerik.Blazor.Components.TelerikGrid<XristisDto> Grid { get; set; }


        public XristisDto UserToEdit { get; set; } = new();

        #region LIFECYCLE METHODS

        protected override async Task OnInitializedAsync()
        {
            await GetPageData();
        }


        #endregion

        #region METHODS



        //- PageData ======================================================= >>
        private async Task GetPageData()
        {
            IsLoading = true;
            // Rendering here, before the awaited calls, lets the loading state show while the
            // requests are pending.
            StateHasChanged();

            // The two requests run one after the other, not in parallel.
            MissingUsers = await this.XristesApiSrv.GetMissingUsers();


            var result = await XristesApiSrv.GetAll();
            AppUsers = result.Dtos;

            IsLoading = false;
            StateHasChanged();
        }


        //- BUTTON EVENTS ================================================== >>

        private async Task OnSubmit()
        {
            await XristesApiSrv.Update(UserToEdit);
            ToasterSrv.Info("Ο χρήστης ενημερώθηκε επιτυχώς!");
            // Only leaves edit mode; the lists are not reloaded after an update.
            IsEditing = false;
            StateHasChanged();
        }
        private async Task OnDelete(XristisDto user)
        {
            var confirmation = await Dialogs
                .ConfirmAsync($"Ο χρήστης {user.FullName} πρόκειται να διαγραφεί. Είστε σίγουροι;",
                "Διαγραφή");

            // If the dialog is declined, nothing is sent and the lists stay as they are.
            if (confirmation)
            {
                await XristesApiSrv.Delete(user.Id);
                StateHasChanged();
                await GetPageData();
            }
        }
        #endregion

        private async Task OnImportUsers()
        {
            // MissingUsers is null until the first GetMissingUsers call has returned.
            if (MissingUsers != null)
            {
                // All imports run at once; if any of them throws, WhenAll rethrows and the refresh
                // and toast below are skipped.
                await Task.WhenAll(MissingUsers.Select(user => XristesApiSrv.ImportMissingUser(user)));
            }

            MissingUsers = await XristesApiSrv.GetMissingUsers();
            ToasterSrv.Info("Η εισαγωγή χρηστών ολοκληρώθηκε!");
            await GetPageData();
        }
    }



}
