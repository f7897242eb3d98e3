/*
 * Lets the user pull the selected organogramma from the apografi public API into its current
 * version and watch progress live. On initialization the component joins a SignalR group and
 * subscribes to the service's progress event, then selects the current version. The button opens a
 * confirmation dialog, and confirming sends a request through the SignalR service. Progress
 * snapshots come back through the event, are stored, and are passed down to ApografiProgress for
 * display. DisposeAsync leaves the same group and unsubscribes.
 */
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.Utilities.Apografi
{
    [Layout(typeof(MainLayout))]
    public class InitOrganogrammaFromApografiPublicApi : ComponentBase, IAsyncDisposable
    {
        [Inject]
        IToaster _toaster { get; set; }


        [Inject]
        public NotificationsSignalrService NotificationsSignalrService { get; set; }

        // parmaters
        [Parameter]
        public List<OrganogrammaVersionDto> OrganogrammaVersions { get; set; }

        [Parameter]
        public OrganogrammaDto Organogramma { get; set; }

        // state props
        public ApografiProgressDto ApografiProgressDto { get; set; }
        public OrganogrammaVersionDto OrganogrammaVersion { get; set; }

        public bool IsLoading { get; set; }
        public bool IsConfirmAntlisiModalOpen { get; set; }

        /// <summary>
        /// The loader stays visible until the SignalR registration has been awaited and the current
        /// version has been chosen.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            IsLoading = true;
            
            await registerToSignalR();
            InitComponentData();
            
            IsLoading = false;
        }

        private void InitComponentData()
        {
            // Takes the first version flagged as current. When none is flagged,
            // OrganogrammaVersion stays null, and the render shows a warning instead of the
            // button.
            OrganogrammaVersion = OrganogrammaVersions.FirstOrDefault(ov => (ov.Trechon == true));
            if (OrganogrammaVersion == null)
            {
                _toaster.Warning("Το επιλεγμένο οργανόγραμμα δεν έχει τρέχουσα έκδοση.");
                return;
            }
        }

        /// <summary>
        /// The dialog opens only when the organogramma has an apografi code. A null or empty code
        /// shows a toast and leaves the dialog closed.
        /// </summary>
        protected void OnPullAndCreateOrgFromPublicApiClicked()
        {
            if (string.IsNullOrEmpty(Organogramma.KodikosApografis))
            {
                _toaster.Warning("Το οργανόγραμμα που επιλέξατε δεν έχει κωδικό απογραφής");
                return;
            }

            IsConfirmAntlisiModalOpen = true;
        }

        /// <summary>
        /// OrganogrammaVersion is dereferenced without a null check. The button that leads here is
        /// rendered only when a current version exists.
        /// </summary>
        protected async Task OnPullAndCreateOrgFromPublicApiConfirmed()
        {
            IsConfirmAntlisiModalOpen = false;

            var cmd = new CreateOrgApografisPublicApiRequestDto
            {
                OrganogrammaId = Organogramma.Id,
                OrganogrammaVersionId = OrganogrammaVersion.Id,
                OrganogrammaVersion = OrganogrammaVersion,
                KodikosApografis = Organogramma.KodikosApografis
            };
            // The call only starts the pull, and its progress arrives later through
            // OnPullOrganogrammaApografisProgressed.
            await NotificationsSignalrService.StartPullOrganogrammaApografisPublicApiAsync(cmd);
        }

        /// <summary>
        /// The group name here must match the one left in DisposeAsync, or the connection stays in
        /// the group after the component is gone.
        /// </summary>
        private async Task registerToSignalR()
        {
            await NotificationsSignalrService.JoinGroupAsync("pub_pull_organogramma_apografis_public_api");
            NotificationsSignalrService.OnPullOrganogrammaApografisPublicApiProgressed += OnPullOrganogrammaApografisProgressed;
        }

        /// <summary>
        /// Unsubscribing stops the long-lived service from calling StateHasChanged on a disposed
        /// component.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            await NotificationsSignalrService.LeaveGroupAsync("pub_pull_organogramma_apografis_public_api");
            NotificationsSignalrService.OnPullOrganogrammaApografisPublicApiProgressed -= OnPullOrganogrammaApografisProgressed;
        }

        /// <summary>
        /// Each notification replaces the whole snapshot instead of merging into it, and
        /// StateHasChanged triggers a re-render because the event does not come from a Blazor UI
        /// event.
        /// </summary>
        private void OnPullOrganogrammaApografisProgressed(object sender, ApografiProgressDto e)
        {
            ApografiProgressDto = e;
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "section");

            builder.OpenComponent<EgLoader>(1);
            builder.AddAttribute(2, "IsLoading", IsLoading);
            builder.CloseComponent();

            if (!IsLoading)
            {
                if (OrganogrammaVersion != null)
                {
                    builder.OpenElement(3, "p");
                    builder.AddContent(4, "Η ενημέρωση του επιλεγμένου οργανογράμματος θα πραγματοποιηθεί για την έκδοση ");
                    builder.OpenElement(5, "b");
                    builder.AddContent(6, OrganogrammaVersion.Perigrafi);
                    builder.CloseElement();
                    builder.AddContent(7, " με ημερομηνία ισχύος από ");
                    builder.OpenElement(8, "b");
                    // Shown as day/month/year, for example 05/03/2024.
                    builder.AddContent(9, OrganogrammaVersion.Apo.ToString("dd/MM/yyyy"));
                    builder.CloseElement();
                    builder.AddContent(10, ".");
                    builder.CloseElement();

                    builder.AddMarkupContent(11,
                        "<p>Σε περίπτωση που δεν θέλετε να γίνει ενημέρωση στην έκδοση αυτή, θα πρέπει να δημιουργήσετε νέα τρέχουσα έκδοση.</p>");
                    builder.AddMarkupContent(12,
                        "<p>Ο παραπάνω περιορισμός γίνεται γιατί από το public API της πλατφόρμας απογραφής μπορούμε να τραβήξουμε μόνο την τρέχουσα ενεργή έκδοση του οργανογράμματος.</p>");
                    builder.AddMarkupContent(13,
                        "<p><small class=\"text-muted\"><span class=\"text-danger fas fa-exclamation-circle\"></span> Σε περίπτωση που υπάρχουν ασυμφωνίες στα είδη μονάδων στο Οργανόγραμμα της απογραφής (πχ Διεύθυνση κρέμεται κάτω από Διεύθυνση), θα χρειαστεί να επεξεργαστείτε τις μονάδες αυτές μετά την άντληση.</small></p>");

                    builder.OpenElement(14, "button");
                    builder.AddAttribute(15, "class", "btn btn-primary mb-0");
                    builder.AddAttribute(16, "type", "button");
                    // Disabled only while a run is in progress: a snapshot exists, has not
                    // finished and has no stopping error. Before any snapshot arrives (null), or
                    // after one with Finished or HasStoppingError set, the button is enabled.
                    builder.AddAttribute(17, "disabled",
                        ApografiProgressDto != null && !ApografiProgressDto.Finished && !ApografiProgressDto.HasStoppingError);
                    builder.AddAttribute(18, "onclick", EventCallback.Factory.Create(this, OnPullAndCreateOrgFromPublicApiClicked));
                    builder.AddMarkupContent(19, "<i class=\"fas fa-download\"></i> Άντληση και Ενημέρωση");
                    builder.CloseElement();
                }
                else
                {
                    builder.AddMarkupContent(20,
                        "<div class=\"alert alert-warning d-flex align-items-center p-1 mb-1\" role=\"alert\"><i class=\"fas fa-info-circle text-light mr-1\"></i> Δεν βρέθηκε διαθέσιμη τρέχουσα έκδοση οργανογράμματος. Για να αντλήσετε το οργανόγραμμα μέσω API πρέπει να ορίσετε τρέχουσα έκδοση οργανογράμματος.</div>");
                }

                // Rendered even before any progress arrives, in which case ApografiProgress
                // receives null and shows an empty section.
                builder.OpenComponent<ApografiProgress>(21);
                builder.AddAttribute(22, "Dto", ApografiProgressDto);
                builder.CloseComponent();
            }

            builder.CloseElement();

            // The dialog sits outside the section and is always in the render tree, with its
            // visibility driven only by IsConfirmAntlisiModalOpen. Confirm and cancel both reset
            // that flag.
            builder.OpenComponent<ConfirmationDialog>(23);
            builder.AddAttribute(24, "Visible", IsConfirmAntlisiModalOpen);
            builder.AddAttribute(25, "OnConfirm", EventCallback.Factory.Create(this, OnPullAndCreateOrgFromPublicApiConfirmed));
            builder.AddAttribute(26, "OnCancel", EventCallback.Factory.Create(this, () => IsConfirmAntlisiModalOpen = false));
            builder.AddAttribute(27, "NotificationType", NotificationType.Warn);
            builder.AddAttribute(28, "ConfirmText",
                "Με θα ενημερωθούν τα δεδομένα της επιλεγμένης έκδοσης του οργανογράμματος. Είστε σίγουροι ότι θέλετε να προχωρήσετε;");
            builder.AddAttribute(29, "ConfirmTitle", "Πλατφόρμα Απογραφής - Άντληση και ενημέρωση έκδοσης οργανογράμματος");
            builder.CloseComponent();
        }

    }
}
