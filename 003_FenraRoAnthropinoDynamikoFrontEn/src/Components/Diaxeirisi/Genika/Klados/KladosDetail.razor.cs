/*
 * Blazor page at /Diaxeirisi/Klados/{id} that loads, creates or updates one KladosDto and manages
 * which EidikotitaDto records point at it. OnInitializedAsync fills the category list and, for a
 * nonzero id, loads Model and its linked Eidikotites; otherwise it starts a blank Model. The save,
 * link and unlink handlers write through the HTTP services, then refresh Eidikotites via
 * GetEidikotites, which filters by Model.Id. They also clear the KladosHttpService cache of Klados
 * with their Eidikotites. The modal flags and EidikotitaToDelete hold UI state between handler
 * calls.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.Genika.Klados
{
    [Authorize]
    [Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
    [Route("/Diaxeirisi/Klados/{KladosId:int}")]
    public partial class KladosDetail : ComponentBase
    {
        [Parameter]
        public int? KladosId
        { get; set; }

        [Inject]
        public KladosHttpService KladosHttpService
        { get; set; }
        [Inject]
        public EidikotitaHttpService EidikotitaHttpService
        { get; set; }

        [Inject]
        public NavigationManager NavManager
        { get; set; }
        [Inject]
        public IToaster Toaster
        { get; set; }


        public KladosDto Model { get; set; }
        public Subset<EidikotitaDto> Eidikotites { get; set; }
        public List<Pair<KatigoriaEkpaidefsis?,string>> KatigoriesEkpaidefsis { get; set; }
        /// <summary>
        /// Eidikotita picked for unlinking; RemoveEidikotita reads it and resets it to null whether
        /// or not the update succeeded.
        /// </summary>
        public EidikotitaDto EidikotitaToDelete { get; set; }


        public bool IsLoading
        { get; set; }

        public bool IsAddNeaEidikotitaKladouModalOpen
        { get; set; }
        public bool IsAddNeaEidikotitaModalOpen
        { get; set; }





        protected override async Task OnInitializedAsync()
        {

            KatigoriesEkpaidefsis = EnumHelper.GetDescriptionsListEnumNullable<KatigoriaEkpaidefsis>();
            // An id of 0 is treated like a missing id: Model starts empty with Id 0, which
            // OnSaveClicked later uses to choose Create over Update.
            if (KladosId.HasValue && KladosId.Value != 0)
            {
                Model = await KladosHttpService.GetById(KladosId.Value);
                await GetEidikotites();
            }
            else
                Model = new KladosDto();


            StateHasChanged();
        }

        public async Task OnSaveClicked()
        {
            if (Model.Id == 0)
            {
                var res = await KladosHttpService.Create(Model);
                if (res != null)
                {
                    Model = res;
                    await GetEidikotites();
                    // GetEidikotites runs before navigation because it filters by the new
                    // Model.Id; for example, Id 12 moves the URL to /Diaxeirisi/Klados/12 without
                    // a forced reload.
                    NavManager.NavigateTo($"/Diaxeirisi/Klados/{Model.Id}", false);
                }
            }
            else
            {
                var res = await KladosHttpService.Update(Model);
                // On a null result the edited Model is kept as it is.
                if (res != null)
                    Model = res;
            }

            KladosHttpService.ClearCachedKladousMeEidikotites();
            StateHasChanged();
        }

        public async Task RemoveEidikotita()
        {
            if (EidikotitaToDelete != null)
            {
                // Unlinking means nulling KladosId and saving the Eidikotita; the list is
                // refreshed only if the update returned a result.
                EidikotitaToDelete.KladosId = null;
                if (await EidikotitaHttpService.Update(EidikotitaToDelete) != null)
                    await GetEidikotites();
            }
            KladosHttpService.ClearCachedKladousMeEidikotites();
            EidikotitaToDelete = null;
            StateHasChanged();
        }




        public async Task GetEidikotites()
        {
            // Requests up to 999 Eidikotites, starting at index 0, whose KladosId equals Model.Id.
            var SubsetRequest = new SubsetRequest
            {
                StartIndex = 0,
                Length = 999,
                Filters = new List<PropertyFilter>
                {
                    new PropertyFilter("KladosId", Model.Id.ToString())
                }
            };
            Eidikotites = await EidikotitaHttpService.GetFullSubset(SubsetRequest);
        }

        public void OnSisxetisiMeNeaEidikotitaClicked()
        {
            IsAddNeaEidikotitaKladouModalOpen = true;
            StateHasChanged();
        }

        public void OnAposisxetisiMeNeaEidikotitaClicked()
        {
            // Clears only the new-Eidikotita link fields; the ImerominiaLixis set when linking is
            // left as it is.
            Model.NeaEidikotitaId = null;
            Model.NeaEidikotitaPerigrafi = null;
            StateHasChanged();
        }

        public void OnEpilogiNeasEidikotitasClicked(EidikotitaDto e)
        {
            // Linking needs a nonempty KodikosTaldevel and the same KatigoriaEkpaidefsis as the
            // Model; a failed check shows an error toast and leaves the modal open.
            if (string.IsNullOrEmpty(e.KodikosTaldevel))
            {
                Toaster.Error("Η Συσχέτιση θα πρέπει να γίνει με Ειδικότητα που έχει Κωδικό Έγκριτο");
                return;
            }

            if (e.KatigoriaEkpaidefsis != Model.KatigoriaEkpaidefsis)
            {
                Toaster.Error("Η Συσχέτιση θα πρέπει να γίνει με Ειδικότητα που έχει την ίδια κατηγορία εκπαίδευσης με τον Κλάδο");
                return;
            }

            // The link is only staged on Model and reaches the server when OnSaveClicked runs;
            // ImerominiaLixis is set to a fixed value at the same time.
            Model.ImerominiaLixis = new DateTime(2022, 12, 31);
            Model.NeaEidikotitaId = e.Id;
            Model.NeaEidikotitaPerigrafi = e.Perigrafi;
            IsAddNeaEidikotitaKladouModalOpen = false;
            StateHasChanged();
        }

        public async Task OnEpilogiEidikotitasClicked(EidikotitaDto e)
        {
            // Unlike OnEpilogiNeasEidikotitasClicked, this writes the link to the server at once
            // by setting the Eidikotita's KladosId and updating it.
            e.KladosId = Model.Id;
            if (await EidikotitaHttpService.Update(e) != null)
                await GetEidikotites();
            KladosHttpService.ClearCachedKladousMeEidikotites();
            IsAddNeaEidikotitaModalOpen = false;
            StateHasChanged();
        }
    }
}
