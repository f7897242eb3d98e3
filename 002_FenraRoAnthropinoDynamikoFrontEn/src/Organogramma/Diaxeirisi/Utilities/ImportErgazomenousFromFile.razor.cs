/*
 * Lets a user pick a JSON file of employees, uploads it through the utilities HTTP service, and
 * shows import progress that arrives as SignalR notifications. On init it joins the
 * "pub_SeedGroup" group and subscribes to the seed-progress event. Each progress message replaces
 * CurrentProcessState, shows a toast on error or on 100 percent, and re-renders the component. The
 * initializing flag is set when an upload starts and cleared by an error or by completion, and it
 * decides which of the two buttons is enabled. DisposeAsync leaves the group and detaches the
 * handler. The markup is built by hand in BuildRenderTree and its helper methods.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Net.Http;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.Utilities;
[Layout(typeof(FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.MainLayout))]
public class ImportErgazomenousFromFile : ComponentBase, IAsyncDisposable {
    [Inject]
    private UtilitiesOrganogrammaHttpService _utilitiesHttpService { get; set; }
    [Inject]
    private NotificationsSignalrService _notificationsService { get; set; }
    [Inject]
    private Sotsera.Blazor.Toaster.IToaster _toaster { get; set; }

    /// <summary>
    /// Holds the picked file. It stays null until a file with a JSON content type is chosen, and a
    /// wrong type resets it to null, which also hides the action buttons.
    /// </summary>
    IBrowserFile browserFile;
    /// <summary>
    /// Stays true from the start of an upload until a progress message reports an error or 100
    /// percent.
    /// </summary>
    bool initializing = false;

    /// <summary>
    /// Holds the last progress message received. It is null before the first one arrives, which
    /// keeps the progress bar hidden.
    /// </summary>
    ProcessStateDto CurrentProcessState;

    protected override async Task OnInitializedAsync() {
        await registerToSignalR();
        StateHasChanged();
    }

    /// <summary>
    /// The handler stays attached for the component's lifetime, and DisposeAsync removes it again.
    /// </summary>
    private async Task registerToSignalR() {
        await _notificationsService.JoinGroupAsync("pub_SeedGroup");
        _notificationsService.OnErgazomenoiSeedProgressReceived += OnErgazomenousImportDbSeedProgressReceived;
    }

    protected void LoadFiles(InputFileChangeEventArgs e) {
        // The check uses only the content type the browser reports for the picked file.
        if (e.File.ContentType != "application/json") {
            _toaster.Warning("Το αρχείο πρέπει να είναι .json");
            browserFile = null;
            return;
        }
        browserFile = e.File;
    }
    /// <summary>
    /// When no file is chosen, this only logs the end line. The read stream is capped at the
    /// configured maximum upload size, and OpenReadStream throws if the file is larger. Returning
    /// from the upload does not clear initializing; only a progress message does.
    /// </summary>
    protected async Task OnImportErgazomenoiFromFileClicked() {

        if (browserFile != null) {
            Console.WriteLine("OnImportErgazomenoiFromFileClicked start");

            // Because this is set before the awaited upload, the re-render at the first await
            // already disables the import button.
            initializing = true;
            var c = new FrontEnd.ViewModels.TaldevelStreamContent {
                FileName = browserFile.Name,
                StreamContent = new StreamContent(browserFile.OpenReadStream(_appStateSrv.FrontEndOptions.MaxAllowedUploadSizeInBytes))
            };
            await _utilitiesHttpService.ImportErgazomenoiDataFromFile(c);
        }
        Console.WriteLine("OnImportErgazomenoiFromFileClicked end");
    }

    protected void OnCancelImportErgazomenousFromFileClicked() {
    }

    /// <summary>
    /// The two checks are independent, so a message with an error and 100 percent raises both
    /// toasts.
    /// </summary>
    protected void OnErgazomenousImportDbSeedProgressReceived(object caller, ProcessStateDto e) {
        CurrentProcessState = e;

        if (e.Error != null) {
            _toaster.Error("Εισαγωγή Εργαζομένων", e.Error + ": Επικοινωνήστε με τον διαχειριστή σας");
            initializing = false;
        }
        if (e.Percentage == 100) {
            _toaster.Success("Εισαγωγή Εργαζομένων", "Η εισαγωγή ολοκληρώθηκε με επιτυχία");
            initializing = false;
        }

        StateHasChanged();
    }

    [Inject]
    public IOrganogrammaAppStateService _appStateSrv { get; set; }
    /// <summary>
    /// Undoes registerToSignalR, so the service stops calling this handler after the component is
    /// gone.
    /// </summary>
    public async ValueTask DisposeAsync() {
        await _notificationsService.LeaveGroupAsync("pub_SeedGroup");
        _notificationsService.OnErgazomenoiSeedProgressReceived -= OnErgazomenousImportDbSeedProgressReceived;
    }

    /// <summary>
    /// The sequence numbers are fixed per call site, and Blazor uses them to diff renders. The
    /// helper methods continue the numbering from 8 up to 41 so that every frame keeps a distinct
    /// number.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        builder.OpenElement(0, "form");
        builder.AddAttribute(1, "class", "form container-fluid mb-2");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "row");
        builder.OpenComponent<EgFieldSet>(4);
        builder.AddAttribute(5, "Label", "Προσθήκη Εργαζομένων από Αρχείο");
        builder.AddAttribute(6, "Class", "col-12 form-group");
        builder.AddAttribute(7, "Content", (RenderFragment)RenderImportContent);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// This is the Content fragment handed to EgFieldSet and is re-evaluated on every render. The
    /// buttons appear only once a file is picked, and the bar only after the first progress
    /// message.
    /// </summary>
    private void RenderImportContent(RenderTreeBuilder builder) {
        builder.AddMarkupContent(8, "<p class=\"mb-1 text-secondary\">\r\n                    Χρησιμοποιείστε τη λειτουργία για εισαγωγή εργαζομένων στην εφαρμογή <i>(.json)</i></p>\r\n                ");
        RenderFilePicker(builder);
        if (browserFile != null) {
            RenderActionButtons(builder);
        }
        if (CurrentProcessState != null) {
            RenderProgress(builder);
        }
    }

    private void RenderFilePicker(RenderTreeBuilder builder) {
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "custom-file center-block d-block mt-1");
        builder.OpenComponent<InputFile>(11);
        builder.AddAttribute(12, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, LoadFiles));
        builder.AddAttribute(13, "class", "custom-file-input");
        builder.AddAttribute(14, "id", "ImportErgazomenousFromFile");
        builder.CloseComponent();
        builder.AddMarkupContent(15, "\r\n                    ");
        builder.OpenElement(16, "label");
        builder.AddAttribute(17, "class", "custom-file-label");
        builder.AddAttribute(18, "for", "ImportErgazomenousFromFile");
        // The label shows the chosen file's name, or the prompt when nothing valid is selected.
        builder.AddContent(19, browserFile != null ? browserFile.Name : "Επιλέξτε Αρχείο");
        builder.CloseElement();
        builder.CloseElement();
    }

    private void RenderActionButtons(RenderTreeBuilder builder) {
        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "d-flex");

        builder.OpenElement(22, "button");
        builder.AddAttribute(23, "class", "btn btn-sm btn-primary mb-1 mt-1");
        builder.AddAttribute(24, "type", "button");
        builder.AddAttribute(25, "disabled", initializing);
        builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnImportErgazomenoiFromFileClicked));
        builder.AddMarkupContent(27, "\r\n                            Εισαγωγή Εργαζομένων\r\n                        ");
        builder.CloseElement();

        builder.AddMarkupContent(28, "\r\n                        ");

        builder.OpenElement(29, "button");
        builder.AddAttribute(30, "class", "btn btn-sm btn-warning ms-1 mb-1 mt-1");
        builder.AddAttribute(31, "type", "button");
        // The cancel button is enabled only while an import runs, which is the reverse of the
        // import button.
        builder.AddAttribute(32, "disabled", !initializing);
        builder.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCancelImportErgazomenousFromFileClicked));
        builder.AddMarkupContent(34, "\r\n                            Ακύρωση Εισαγωγής\r\n                        ");
        builder.CloseElement();

        builder.CloseElement();
    }

    private void RenderProgress(RenderTreeBuilder builder) {
        // These fragments read CurrentProcessState when the progress bar renders them, not when
        // they are created.
        RenderFragment header = headerBuilder =>
            headerBuilder.AddMarkupContent(39, "\r\n                            Εισαγωγή Εργαζομένων\r\n                        ");
        RenderFragment info = infoBuilder =>
            infoBuilder.AddContent(41, CurrentProcessState.Info);

        builder.OpenComponent<TaldevelProgressBar>(35);
        // HasFinished is true only for exactly 100, the same value that ends the import in the
        // progress handler.
        builder.AddAttribute(36, "Value", Convert.ToInt32(CurrentProcessState.Percentage));
        builder.AddAttribute(37, "HasFinished", CurrentProcessState.Percentage == 100);
        builder.AddAttribute(38, "HeaderTemplate", header);
        builder.AddAttribute(40, "InfoTemplate", info);
        builder.CloseComponent();
    }
}
