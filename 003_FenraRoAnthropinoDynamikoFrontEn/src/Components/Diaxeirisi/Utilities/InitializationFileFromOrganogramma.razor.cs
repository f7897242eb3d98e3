/*
 * Blazor component that lets a user pick an import file, upload it through utilitiesHttpService,
 * and follow the import's progress as notificationsService pushes it back. OnInitialized
 * subscribes to the progress event, and Dispose removes that subscription. LoadFiles stores the
 * chosen file, and OnImportOrganogrammaClicked streams it to the server.
 * OnOrganogrammaImportDbSeedProgressReceived records each progress report and turns errors into
 * toasts. The three private fields are the shared state that BuildRenderTree reads to decide which
 * label, button and progress bar to show.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Sotsera.Blazor.Toaster.Core.Models;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.Utilities
{
    [Layout(typeof(LayoutChooser))]
    public class InitializationFileFromOrganogramma : ComponentBase, IDisposable
    {
        /// <summary>
        /// Stays null until the user picks a file; while it is null no button is rendered at all.
        /// </summary>
        private IBrowserFile? browserFile = null;
        /// <summary>
        /// Set by the click handler and cleared by an exception or an error progress event; it
        /// switches the rendered button from import to cancel and gates the progress bar.
        /// </summary>
        private bool initializing = false;
        /// <summary>
        /// Holds the most recent progress report and is replaced by each new one, error reports
        /// included.
        /// </summary>
        private ProcessStateDto? CurrentProcessState;

        [Inject]
        private UtilitiesHttpService utilitiesHttpService { get; set; } = null!;

        [Inject]
        private FenraRo.AnthropinoDynamiko.FrontEnd.Services.NotificationsSignalrService notificationsService { get; set; } = null!;

        [Inject]
        private IToaster toaster { get; set; } = null!;

        [Inject]
        public IProsopikoAppStateService _appStateSrv { get; set; } = null!;


        protected override void OnInitialized()
        {
            // Paired with the removal in Dispose; without that removal the service would keep
            // calling into this component after it leaves the page.
            notificationsService.OnOrganogrammaImportDbSeedProgressReceived += OnOrganogrammaImportDbSeedProgressReceived;
        }

        protected void LoadFiles(InputFileChangeEventArgs e)
        {
            // Only the event's single file is kept, so choosing again replaces the earlier choice;
            // the re-render after the callback puts its name in the label.
            browserFile = e.File;
        }

        protected async Task OnImportOrganogrammaClicked()
        {
            // With no file chosen the click does nothing but log.
            if (browserFile is not null)
            {
                Console.WriteLine("OnImportOrganogrammaClicked in");
                // Set before the first await so the re-render that happens while the upload is in
                // flight already shows the cancel button instead of the import button.
                this.initializing = true;

                try
                {
                    TaldevelStreamContent eg = new TaldevelStreamContent
                    {
                        FileName = browserFile.Name,
                        StreamContent = new StreamContent(browserFile.OpenReadStream(_appStateSrv.FrontEndOptions.MaxAllowedUploadSizeInBytes))
                    };

                    await utilitiesHttpService.ImportOrganogrammaData(eg);
                }
                catch (Exception ex)
                {
                    // Resetting the flag brings the import button back so the user can retry with
                    // the same or another file.
                    this.initializing = false;
                    this.toaster.Error("Αρχείο αρχικοποίησης", ex.Message);
                }

            }
            Console.WriteLine("OnImportOrganogrammaClicked dasdas");
        }

        protected void OnCancelInitializationClicked()
        {


        }

        protected void OnOrganogrammaImportDbSeedProgressReceived(object caller, ProcessStateDto e)
        {

            // Stored before the error check, so an error report's Info is also what the progress
            // bar would display.
            this.CurrentProcessState = e;

            if (e.Error is not null)
            {
                this.toaster.Error("Αρχείο αρχικοποίησης", $"{e.Error}: Επικοινωνήστε με τον διαχειριστή σας");
                this.initializing = false;
            }


            // The event is raised by the notifications service rather than by a UI event, so the
            // framework does not re-render on its own and the call is required.
            this.StateHasChanged();
        }

        public void Dispose()
        {
            notificationsService.OnOrganogrammaImportDbSeedProgressReceived -= OnOrganogrammaImportDbSeedProgressReceived;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals that the renderer uses to diff output; each must
            // stay tied to its position in the code, and a gap such as the missing 19 is harmless.
            builder.OpenElement(0, "form");
            builder.AddAttribute(1, "class", "form container-fluid mb-2");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row");
            builder.OpenComponent<EgFieldSet>(4);
            builder.AddAttribute(5, "Label", "Εισαγωγή Δεδομένων Εφαρμογής Οργανογράμματος στο Προσωπικό");
            builder.AddAttribute(6, "Class", "col-12 form-group");
            builder.AddAttribute(7, "Content", (RenderFragment)(content =>
            {
                content.AddMarkupContent(8, "<p class=\"mb-1 text-secondary\">Για εισαγωγή στο Web Προσωπικό από τη απλή εφαρμογή Οργανογράμματος. Χρησιμοποιείστε τη λειτουργία Αρχικοποίησης μόνο σε κενές βάσεις.</p>");
                content.OpenElement(9, "div");
                content.AddAttribute(10, "class", "custom-file center-block d-block mt-1");
                content.OpenComponent<InputFile>(11);
                content.AddAttribute(12, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, LoadFiles));
                content.AddAttribute(13, "class", "custom-file-input");
                content.AddAttribute(14, "id", "InitializationFileFromOrganogrammaInputFile");
                content.CloseComponent();
                content.OpenElement(15, "label");
                content.AddAttribute(16, "class", "custom-file-label");
                content.AddAttribute(17, "for", "InitializationFileFromOrganogrammaInputFile");
                content.AddContent(18, browserFile is not null ? browserFile.Name : "Επιλέξτε Αρχείο");
                content.CloseElement();
                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "row");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "col-12");
            // Buttons appear only once a file is chosen; initializing decides which of the two is
            // shown.
            if (browserFile is not null)
            {
                if (!initializing)
                {
                    builder.OpenElement(24, "button");
                    builder.AddAttribute(25, "class", "btn btn-sm btn-primary ml-1");
                    builder.AddAttribute(26, "type", "button");
                    builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnImportOrganogrammaClicked));
                    builder.AddContent(28, "Εισαγωγή Δεδομένων");
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(29, "button");
                    builder.AddAttribute(30, "class", "btn btn-sm btn-primary ml-1");
                    builder.AddAttribute(31, "type", "button");
                    builder.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCancelInitializationClicked));
                    builder.AddContent(33, "Ακύρωση Αρχικοποίησης");
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();

            // Both checks are needed, because between the click and the first progress event only
            // the cancel button shows.
            if (initializing && CurrentProcessState is not null)
            {
                // The local copy is what the template lambdas capture, so they render the same
                // report as the rest of this pass.
                var state = CurrentProcessState;
                builder.OpenElement(34, "div");
                builder.AddAttribute(35, "class", "m-2");
                builder.OpenComponent<TaldevelProgressBar>(36);
                // Convert.ToInt32 rounds to the nearest integer, with ties going to even, so 42.5
                // becomes 42 and 43.5 becomes 44.
                builder.AddAttribute(37, "Value", Convert.ToInt32(state.Percentage));
                // The bar counts as finished only when the reported percentage equals exactly 100;
                // 99.9 still shows it running.
                builder.AddAttribute(38, "HasFinished", state.Percentage == 100f);
                builder.AddAttribute(39, "HeaderTemplate", (RenderFragment)(header =>
                {
                    header.AddContent(40, "Εισαγωγή Οργανογράμματος");
                }));
                builder.AddAttribute(41, "InfoTemplate", (RenderFragment)(info =>
                {
                    info.AddContent(42, state.Info);
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.CloseElement();
        }
    }
}
