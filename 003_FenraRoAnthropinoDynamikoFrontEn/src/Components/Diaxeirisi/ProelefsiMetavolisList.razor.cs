/*
 * Backs a Telerik grid page that lists, creates, edits and deletes ProelefsiMetavolisDto records
 * through YpiresiaskesMetavolesHttpService. The flags value EidiMetavolisPouAfora is held as a
 * list of selected int keys. EditHandler splits an item's flags into SelectedEidiMetavolis when
 * editing starts, and create and update combine that list back into one flags value with OR before
 * saving. Records with a non-empty KodikosTaldevel are refused for edit, update and delete, with
 * an error toast. After each create, update or delete that reaches the service, the grid data is
 * reloaded.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

using Sotsera.Blazor.Toaster;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/ProelefsisMetavolon")]

    public partial class ProelesfiMetavolisList
    : FrontEnd.Shared.BaseList<ProelefsiMetavolisDto>
    {
        [Inject]
        public YpiresiaskesMetavolesHttpService YpiresiaskesMetavolesHttpService { get; set; }
        [Inject]
        public IToaster Toaster { get; set; }

        /// <summary>
        /// Pairs of enum value and description for EidosMetavolis, filled once in OnInitialized.
        /// GetSelectedEidiMetavolis tests only these keys.
        /// </summary>
        public List<Pair<int, string>> EidiMetavolis { get; set; }

        /// <summary>
        /// Keys of the change types chosen for the row being edited or created. It stays null until
        /// first set and is reset to an empty list after each successful create or update.
        /// </summary>
        public List<int> SelectedEidiMetavolis { get; set; }

        protected override void OnInitialized()
        {
            EidiMetavolis = EnumHelper.GetDescriptionsList<EidosMetavolis>();
        }

        public override async Task LoadSubset()
        {
            // Replaces Subset with the server's result for the current SubsetRequest.
            Subset = await YpiresiaskesMetavolesHttpService.GetFullSubsetProelefsiMetavolis(SubsetRequest);
        }

        public async Task OnUpdateItem(GridCommandEventArgs args)
        {

            ProelefsiMetavolisDto ProelefsiMetavolis = (ProelefsiMetavolisDto)args.Item;

            // A record with KodikosTaldevel set counts as approved, so the update stops here
            // before anything is sent.
            if (!string.IsNullOrEmpty(ProelefsiMetavolis.KodikosTaldevel))
            {
                Toaster.Error("Δεν επιτρέπεται η επεξεργασία Στοιχείων με Κωδικό Έγκριτο");
                return;
            }

            // The flags are combined before the emptiness check so that the mandatory-field toast
            // appears. With no selection, the grid operation is cancelled and nothing is saved.
            ProelefsiMetavolis.EidiMetavolisPouAfora = OnEidosMetavolisChanged();
            if (SelectedEidiMetavolis is null || SelectedEidiMetavolis.Count() == 0)
            {
                args.IsCancelled = true;
                return;
            }
            await YpiresiaskesMetavolesHttpService.UpdateProelefsiMetavolis(ProelefsiMetavolis);

            // Clearing the selection keeps the next edit or create from starting with this row's
            // choices.
            SelectedEidiMetavolis = new List<int>();

            ReloadGridData();
        }

        public async Task OnDeleteItem(GridCommandEventArgs args)
        {

            ProelefsiMetavolisDto ProelefsiMetavolis = (ProelefsiMetavolisDto)args.Item;

            // Deletion is refused for approved records in the same way as update.
            if (!string.IsNullOrEmpty(ProelefsiMetavolis.KodikosTaldevel))
            {
                Toaster.Error("Δεν επιτρέπεται η επεξεργασία Στοιχείων με Κωδικό Έγκριτο");
                return;
            }

            await YpiresiaskesMetavolesHttpService.DeleteProelefsiMetavolis(ProelefsiMetavolis.Id);

            ReloadGridData();
        }

        public async Task OnCreateItem(GridCommandEventArgs args)
        {
            ProelefsiMetavolisDto ProelefsiMetavolis = (ProelefsiMetavolisDto)args.Item;
            ProelefsiMetavolis.EidiMetavolisPouAfora = OnEidosMetavolisChanged();
            if (SelectedEidiMetavolis is null || SelectedEidiMetavolis.Count() == 0)
            {
                args.IsCancelled = true;
                return;
            }
            await YpiresiaskesMetavolesHttpService.CreateProelefsiMetavolis(ProelefsiMetavolis);

            SelectedEidiMetavolis = new List<int>();

            ReloadGridData();
        }

        private void EditHandler(GridCommandEventArgs args)
        {
            ProelefsiMetavolisDto dataItem = (ProelefsiMetavolisDto)args.Item;
            if (!string.IsNullOrEmpty(dataItem.KodikosTaldevel))
            {
                // Cancelling here keeps the grid from entering edit mode for an approved record.
                args.IsCancelled = true;
                Toaster.Error("Δεν επιτρέπεται η επεξεργασία Στοιχείων με Κωδικό Έγκριτο");
                return;
            }

            // Preloads the selection from the row's stored flags so the editor shows its current
            // change types.
            SelectedEidiMetavolis = GetSelectedEidiMetavolis(dataItem.EidiMetavolisPouAfora);            
        }
        /// <summary>
        /// Splits a flags value into the matching listed keys. For example, with keys 1, 2 and 4
        /// listed and eidi equal to 5, HasFlag holds for 1 and 4, which gives [1, 4].
        /// </summary>
        private List<int> GetSelectedEidiMetavolis(EidosMetavolis eidi)
        {
            List<int> selectedIds = new List<int>();
            foreach (var item in EidiMetavolis)
                if (eidi.HasFlag((EidosMetavolis)item.Key))
                    selectedIds.Add(item.Key);

            return selectedIds;
        }

        private EidosMetavolis OnEidosMetavolisChanged()
        {
            EidosMetavolis result = EidosMetavolis.Nothing;

            // This only reports the missing choice. With no selection, the loop below leaves the
            // result at Nothing, and the callers decide to cancel.
            if (SelectedEidiMetavolis is null || SelectedEidiMetavolis.Count() == 0)
            {
                Toaster.Error("Το Είδος που αφορά είναι υποχρεωτικό πεδίο");
            }


            foreach (var item in SelectedEidiMetavolis ?? new List<int>())
            {
                EidosMetavolis EidosMetavolisItem = (EidosMetavolis)item;
                // OR-ing keys 1 and 4 gives 5, the single flags value stored on the DTO.
                result |= EidosMetavolisItem;
            }
            Console.WriteLine("---------");
            Console.WriteLine(result.ToString());
            Console.WriteLine("---------");
            return result;
        }
    }
}
