using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Vardiologio
{
    [Authorize]
    public partial class Vardiologio : ComponentBase
    {
        /// <summary>
        /// Switches the Orario shown in the Vardiologio while unsaved changes block the switch. If
        /// changes exist, it shows an error toast and returns with the selection unchanged.
        /// Otherwise it selects the Orario and passes it to the validator. It then either loads the
        /// data or clears the cells, and finally reapplies the employee filter.
        /// </summary>
        private async Task OnSelectedOrarioChanged(int? orarioId)
        {
            if (VardiologioHasChanges())
            {
                Toaster.Error("Έχετε μη-αποθηκευμένες αλλαγές. Παρακαλώ αποθηκεύστε ή πατήστε το κουμπί της Αναίρεσης Αλλαγών για να μπορέσετε να προβάλλετε διαφορετικό Ωράριο");
                return;
            }

            // The result is null when orarioId is null, when no Orario matches, or when
            // OrariaSubset is null. A null result takes the branch that clears the cells.
            SelectedOrario = OrariaSubset?.Data.FirstOrDefault(o => o.Id == orarioId);
            _vardiologioValidator.SetOrario(SelectedOrario);

            if (SelectedOrario != null)
            {
                await LoadVardiologio();
                _SetUIBlockedErgazomenoi();
            }
            else
            {
                KeliVardiasVms = null;
                _BuildVisibleKeliaRelatedStuff();
            }

            // Runs in both branches. With no Orario selected, the filter value is null.
            await OnErgazomenosFilterChanged(new PropertyFilter("OrarioIds", SelectedOrario?.Id.ToString()));
        }
    }
}
