/*
 * Lets the user create or edit one succession link between two units of the same organogram. On
 * initialization it fetches the organogram's versions and stops with an error toast if there are
 * none. Otherwise it loads the organogram's units and starts a new record whose predecessor is the
 * given Monada. Save checks that both unit ids and a version are set, then updates or creates
 * depending on the record's Id and keeps the DTO the service returns. Close does not save; it only
 * tells the parent through the callback.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Monades.Diadoches
{
    [Layout(typeof(Shared.MainLayout))]
    public partial class DiadochesMonadasDetail : ComponentBase
    {
        [Inject]
        IToaster _toaster { get; set; }

        [Inject]
        public MonadaHttpService MonadaHttpService { get; set; }
        [Inject]
        public OrganogrammaHttpService OrganogrammaHttpService { get; set; }

        [Parameter]
        public EventCallback<DiadochiMonadasDto> OnDiadochiCreateOrUpdate { get; set; }

        [Parameter]
        public MonadaDto Monada { get; set; }

        public Subset<MonadaDto> Monades { get; set; } = new Subset<MonadaDto>();

        private DiadochiMonadasDto Model { get; set; } = new DiadochiMonadasDto();
        public List<OrganogrammaVersionDto> OrganogrammaVersions { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // Monada must already be supplied by the parent here, because its OrganogrammaId
            // drives both this call and the unit filter below.
            OrganogrammaVersions = await OrganogrammaHttpService.GetOrganogrammaVersionsAsync(Monada.OrganogrammaId);
            if(OrganogrammaVersions == null || !OrganogrammaVersions.Any())
            {
                _toaster.Error("Το οργανόγραμμα που επιλέξατε δεν έχει εκδόσεις.");
                // Returning here leaves Monades empty and Model at its default, where
                // ProkatochosId is 0, so any later save stops at the first warning.
                return;
            }

            // Only units whose OrganogrammaId matches this unit's are requested, with at most 9999
            // returned in one subset.
            SubsetRequest subsetRequest = new SubsetRequest()
            {
                Length = 9999,
                
                Filters = new List<PropertyFilter>()
                {
                    new("OrganogrammaId", Monada.OrganogrammaId.ToString())
                },
            };

            Monades = await MonadaHttpService.GetSubset(subsetRequest);
         
            Model = new DiadochiMonadasDto()
            {
                ProkatochosId = Monada.Id
            };
        }


        async Task OnSaveClicked()
        {
            // An id of 0 means no unit has been chosen, so both sides must be picked before
            // anything is sent.
            if(Model.DiadochosId == 0 || Model.ProkatochosId == 0)
            {
                _toaster.Warning("Τα πεδία Προκάτοχος και Διάδοχος πρέπει να είναι συμπληρωμένα");
                return;
            }
            if(Model.ApoVersionId == 0)
            {
                _toaster.Warning("Η επιλογή έκδοσης οργανογράμματος είναι απαραίτητη");
                return;
            }
            // A new record has Id 0 and is created. Model is then replaced by the returned DTO, so
            // if that DTO carries an Id, a second save takes the update branch instead.
            if (Model.Id > 0)
            {
                Model = await MonadaHttpService.UpdateDiadochiMonadas(Model);
            }
            else
            {
                Model = await MonadaHttpService.CreateDiadochiMonadas(Model);
            }
        }

        async Task OnCloseClicked()
        {
            // If no delegate is bound, closing does nothing.
            if (OnDiadochiCreateOrUpdate.HasDelegate)
            {
                await OnDiadochiCreateOrUpdate.InvokeAsync();
            }
        }

        /// <summary>
        /// Swaps the two ids in place. For example, predecessor 5 and successor 0 become
        /// predecessor 0 and successor 5, which a save would then reject.
        /// </summary>
        private void OnEnallagiProkatoxouDiadoxouClicked()
        {
            int temp = Model.ProkatochosId;
            Model.ProkatochosId = Model.DiadochosId;
            Model.DiadochosId = temp;
        }    

    }
}
