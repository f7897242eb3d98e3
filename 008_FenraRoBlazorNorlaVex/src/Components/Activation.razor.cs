/*
 * Builds an activation-file page by hand-writing the render tree: an optional image, a heading, an
 * optional error alert taken from the query string, two buttons, and a modal Telerik window that
 * hosts a file upload. The first button asks VersionHttpService to fetch newer contracts and
 * restarts the application through ConfigurationHttpService only when that call returns true. The
 * second button sets IsAddingArxeioEnergopoihshs, which feeds the window's Visible parameter. The
 * window's Close action and a successful upload clear that flag again. The upload posts to
 * UploadUrl; success shows toasts and triggers a restart, while an error shows a toast and logs
 * each file.
 */
using FenraRo.Blazor.NorlaVex.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Blazor.NorlaVex.Components;

public class Activation : ComponentBase
{
    [Inject]
    public IServiceProvider serviceProvider { get; set; } = null!;

    [Inject]
    public VersionHttpService versionHttpService { get; set; } = null!;

    [Inject]
    public ConfigurationHttpService configurationHttpService { get; set; } = null!;

    [Inject]
    public NavigationManager NavigationManager { set; get; } = null!;

    /// <summary>
    /// Filled from the "errormessage" query-string value; the red alert block is rendered only when
    /// this is non-empty.
    /// </summary>
    [Parameter, SupplyParameterFromQuery(Name = "errormessage")]
    public string? ErrorMessage { get; set; }

    [Parameter]
    public string? ImageUrl { get; set; }

    [Parameter]
    public string TextColor { get; set; } = "black";

    /// <summary>
    /// Single source of the upload window's visibility: the import button sets it true, and both
    /// the Close action and OnSuccessHandler set it false.
    /// </summary>
    private bool IsAddingArxeioEnergopoihshs { get; set; } = false;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals, so the renderer can match frames between renders;
        // the conditional image and alert blocks keep their own numbers, so skipping them does not
        // shift the rest.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-sm-12 text-center");
        if (!string.IsNullOrEmpty(ImageUrl))
        {
            builder.OpenElement(2, "img");
            builder.AddAttribute(3, "src", ImageUrl);
            builder.AddAttribute(4, "class", "img-fluid error-img mt-2");
            builder.CloseElement();
        }

        builder.OpenElement(5, "h1");
        builder.AddAttribute(6, "class", "mt-4");
        // TextColor is concatenated directly into the style, so the default gives "color:black".
        builder.AddAttribute(7, "style", "color:" + TextColor);
        builder.AddMarkupContent(8, "Ενημέρωση Αρχείου Ενεργοποίησης");
        builder.CloseElement();

        if (!string.IsNullOrEmpty(ErrorMessage))
        {
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "fw-bold text-danger");
            builder.AddAttribute(11, "role", "alert");
            builder.AddContent(12, ErrorMessage);
            builder.CloseElement();
        }

        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "d-flex mt-3 justify-content-center");

        builder.OpenElement(15, "button");
        builder.AddAttribute(16, "class", "btn btn-primary btn-lg me-2");
        // Creating the callback with this as receiver makes the component re-render after the
        // handler finishes.
        builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TryGetCustomerLatestApprovedContracts));
        builder.AddMarkupContent(18, "<i class=\"fa-solid fa-cloud-arrow-down\"></i> Έλεγχος για άντληση νεότερης ενεργής σύμβαση από console\r\n        ");
        builder.CloseElement();

        builder.AddMarkupContent(19, "\r\n        ");

        builder.OpenElement(20, "button");
        builder.AddAttribute(21, "class", "btn btn-primary btn-lg");
        builder.AddAttribute(22, "type", "button");
        // The lambda only flips the flag; the re-render that follows the callback passes true to
        // the window's Visible parameter.
        builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsAddingArxeioEnergopoihshs = true; }));
        builder.AddMarkupContent(24, "<i class=\"fa-solid fa-file-arrow-up\"></i> Εισαγωγή αρχείου ενεργοποίησης\r\n        ");
        builder.CloseElement();

        builder.CloseElement();

        builder.AddMarkupContent(25, "\r\n    ");

        builder.OpenElement(26, "p");
        builder.AddAttribute(27, "class", "mt-2");
        builder.AddAttribute(28, "style", "color:" + TextColor);
        builder.AddMarkupContent(29, "Με την επιτυχή άντληση και ενημέρωση του αρχείου ενεργοποίησης θα γίνει αυτόματη επανεκκίνηση της εφαρμογής");
        builder.CloseElement();

        builder.CloseElement();

        builder.AddMarkupContent(30, "\r\n\r\n");

        builder.OpenComponent<TelerikWindow>(31);
        builder.AddComponentParameter(32, "Modal", true);
        builder.AddComponentParameter(33, "Visible", IsAddingArxeioEnergopoihshs);
        builder.AddComponentParameter(34, "Width", "60vw");
        builder.AddComponentParameter(35, "Draggable", false);
        builder.AddAttribute(36, "WindowTitle", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddMarkupContent(37, "<strong>Εισαγωγή Αρχείου Ενεργοποίησης</strong>");
        }));
        builder.AddAttribute(38, "WindowContent", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.AddMarkupContent(39, "<p><i class=\"fas fa-info-circle fa-lg text-info\"></i> Με την επιτυχημένη εισαγωγή αρχείου ενεργοποίησης θα πραγματοποιηθεί αυτόματα επανεκκίνηση της εφαρμογής</p>\r\n        ");
            contentBuilder.OpenComponent<TelerikUpload>(40);
            // UploadUrl is re-evaluated every time the window content renders.
            contentBuilder.AddComponentParameter(41, "SaveUrl", UploadUrl);
            // Together with the next parameters, this limits the upload to one .xml file between
            // 1024 and 2048000 bytes, sent as soon as it is chosen, with credentials, under the
            // form field "ActivationFile".
            contentBuilder.AddComponentParameter(42, "Multiple", false);
            contentBuilder.AddComponentParameter(43, "WithCredentials", true);
            contentBuilder.AddComponentParameter(44, "AutoUpload", true);
            contentBuilder.AddComponentParameter(45, "AllowedExtensions", new List<string> { ".xml" });
            contentBuilder.AddComponentParameter(46, "MaxFileSize", (int?)2048000);
            contentBuilder.AddComponentParameter(47, "MinFileSize", (int?)1024);
            contentBuilder.AddComponentParameter(48, "SaveField", "ActivationFile");
            contentBuilder.AddComponentParameter(49, "OnSuccess", EventCallback.Factory.Create<UploadSuccessEventArgs>(this, OnSuccessHandler));
            contentBuilder.AddComponentParameter(50, "OnError", EventCallback.Factory.Create<UploadErrorEventArgs>(this, OnErrorHandler));
            contentBuilder.CloseComponent();
        }));
        builder.AddAttribute(51, "WindowActions", (RenderFragment)(actionsBuilder =>
        {
            actionsBuilder.OpenComponent<WindowAction>(52);
            actionsBuilder.AddComponentParameter(53, "Name", "Close");
            // Clearing the flag hides the window on the re-render that follows this callback.
            actionsBuilder.AddComponentParameter(54, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsAddingArxeioEnergopoihshs = false; }));
            actionsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private async Task TryGetCustomerLatestApprovedContracts()
    {
        // A false result leaves the page as it is and shows no message; the restart is requested
        // only on true.
        if (await versionHttpService.TryGetCustomerLatestApprovedContracts())
        {
            await configurationHttpService.RestartApplication();
            StateHasChanged();
        }
    }
    /// <summary>
    /// Upload config for uploading files.
    /// </summary>
    public string UploadUrl
    {
        get { return ToAbsoluteUrl(configurationHttpService.UpdateActivationFileUrl); }
    }

    /// <summary>
    /// Converts relative URLs to absolute. E.g http:://localhost:5000/api/delete
    /// </summary>
    public string ToAbsoluteUrl(string url)
    {
        // This is plain concatenation, and BaseUri ends with a slash, so a url that starts with
        // "/" produces a double slash.
        return NavigationManager.BaseUri + url;
    }
    /// <summary>
    /// Click handler for the Restart the App button, using the API endpoint
    /// </summary>
    private async void OnRestartAppClicked()
    {
        // The restart request is awaited before the state change is signalled.
        await configurationHttpService.RestartApplication();
        StateHasChanged();
    }

    /// <summary>Event handler for the Upload OnSuccess event that shows a success toast message</summary>
    /// <param name="e">The arguments for the event with file data that the success event carries</param>
    private void OnSuccessHandler(UploadSuccessEventArgs e)
    {
        // The toaster is resolved from the container on each call; GetRequiredService throws if
        // IToaster is not registered.
        var _toaster = serviceProvider.GetRequiredService<IToaster>();

        _toaster.Success("Η εισαγωγή του αρχείου ήταν επιτυχής.", "Ενημέρωση");
        // Hides the upload window; the two toasts appear around this change.
        IsAddingArxeioEnergopoihshs = false;
        _toaster.Success("Γίνεται επανεκκίνηση της εφαρμογής.", "Ενημέρωση");
        // OnRestartAppClicked returns void, so this handler returns before the restart request
        // completes.
        OnRestartAppClicked();
    }

    /// <summary>
    /// Event handler for the Upload OnError event that show an error toast notification
    /// </summary>
    /// <param name="e">The arguments for the event with file data</param>
    private void OnErrorHandler(UploadErrorEventArgs e)
    {
        var _toaster = serviceProvider.GetRequiredService<IToaster>();
        _toaster.Error("Πρόβλημα κατά την εισαγωγή του αρχείου.", "Πρόβλημα");

        // Any operation other than Upload is reported as "removed" in the console lines below.
        string operationType = e.Operation == UploadOperationType.Upload ? "uploaded" : "removed";
        // file-specific information: you can get Name, Size, Extension, etc., depending on the type of data your server would return
        foreach (UploadFileInfo file in e.Files)
        {
            // Writes one line for each file the event reports.
            Console.WriteLine("The file " + file.Name + " could NOT be " + operationType);
        }
    }

}
