/*
 * This Blazor component lets a user pick, add, edit and delete organogrammata. It keeps its own
 * observable copy of the list for the drop-down and keeps that copy in step with HTTP calls. It
 * tells the parent about changes through callbacks. A non-null EditOrganogramma opens the detail
 * modal. Saving and deleting call the HTTP service first, then update the local copy, then raise
 * the callbacks and reselect.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.OrganogrammaTree
{
    [Layout(typeof(MainLayout))]
    public partial class OrganogrammataView : ComponentBase
    {
        private List<OrganogrammaDto> organogrammata;

        [Parameter]
        public List<OrganogrammaDto> Organogrammata
        {
            get
            {
                return organogrammata;
            }
            set
            {
                organogrammata = value;
                // The list is copied each time the parent sets it, so local adds and removes never
                // change the parent's list, and a new list from the parent drops them; a null
                // value makes this constructor throw.
                OrganogrammataDdl = new ObservableCollection<OrganogrammaDto>(value);
            }
        }

        [Parameter]
        public OrganogrammaDto SelectedOrganogramma { get; set; }

        [Parameter]
        public EventCallback<OrganogrammaDto> OnOrganogrammaChange { get; set; }

        [Parameter]
        public EventCallback<OrganogrammaDto> OnOrganogrammaAdd { get; set; }

        [Parameter]
        public EventCallback<OrganogrammaDto> OnOrganogrammaRemove { get; set; }

        [Inject]
        public OrganogrammaHttpService OrganogrammaHttpService { get; set; }

        public ObservableCollection<OrganogrammaDto> OrganogrammataDdl { get; set; }

        public OrganogrammaDto EditOrganogramma { get; set; }

        public int? IdToDelete { get; set; }

        public int? SelectedOrganogrammaId { get; set; }

        protected bool IsDetailModalOpen => EditOrganogramma != null;

        protected string DetailModalTitle { get; set; }

        protected override void OnInitialized()
        {
            SelectedOrganogrammaId = SelectedOrganogramma?.Id;
        }


        protected void OnAddClicked()
        {
            DetailModalTitle = "Προσθέστε Οργανογράμμα";
            EditOrganogramma = new OrganogrammaDto();
        }

        protected void OnEditClicked()
        {
            DetailModalTitle = "Επεξεργασία Οργανογράμματος";
            // The modal works on the same object as SelectedOrganogramma, so closing without
            // saving keeps any edits already made to it.
            EditOrganogramma = SelectedOrganogramma;
        }

        protected async Task onSaveClicked()
        {
            // An Id of 0 marks an unsaved item; the object returned by Create replaces it, so its
            // new Id is the one reselected below.
            if (EditOrganogramma.Id == 0)
            {
                EditOrganogramma = await OrganogrammaHttpService.Create(EditOrganogramma);
                OrganogrammataDdl.Add(EditOrganogramma);
                await OnOrganogrammaAdd.InvokeAsync(EditOrganogramma);
            }
            else
            {
                await OrganogrammaHttpService.Update(EditOrganogramma);
            }

            await OnOrganogrammaChanged(EditOrganogramma?.Id);

            OnCloseClicked();
        }

        protected async Task OnDeleteClicked()
        {
            // IdToDelete must be set before this runs, or Value throws; if no item matches, null
            // goes to OnOrganogrammaRemove and Remove does nothing.
            OrganogrammaDto selectedOrganogramma = Organogrammata.FirstOrDefault(x => x.Id == IdToDelete.Value);

            await OrganogrammaHttpService.Delete(IdToDelete.Value);

            await OnOrganogrammaRemove.InvokeAsync(selectedOrganogramma);
            OrganogrammataDdl.Remove(selectedOrganogramma);

            await OnOrganogrammaChanged(null);

            IdToDelete = null;

            StateHasChanged();
        }

        protected void OnCloseClicked()
        {
            // Setting this to null closes the modal, because IsDetailModalOpen depends on it.
            EditOrganogramma = null;
            StateHasChanged();
        }

        protected async Task OnOrganogrammaChanged(int? selectedId)
        {
            OrganogrammaDto selectedOrganogramma = null;

            // The id is cleared and a render is requested before the new id is set, so the
            // selection resets even when the same id is chosen again, such as after an edit.
            SelectedOrganogrammaId = null;
            StateHasChanged();

            SelectedOrganogrammaId = selectedId;
            if (selectedId.HasValue)
            {
                // The search runs on Organogrammata, not OrganogrammataDdl, so a newly created
                // item is found only if the parent added it to that list.
                selectedOrganogramma = Organogrammata.FirstOrDefault(x => x.Id == selectedId.Value);
            };

            await OnOrganogrammaChange.InvokeAsync(selectedOrganogramma);
        }
    }
}
