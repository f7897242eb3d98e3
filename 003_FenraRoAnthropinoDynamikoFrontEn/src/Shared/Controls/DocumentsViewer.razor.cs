/*
 * Shows one stored document. The caller passes either an ErgazomenosEggrafo, whose DmsId is then
 * used, or a DmsId with FileName and FileBase64, but not both. On initialization LoadData obtains
 * the content: it either awaits the parent's OnViewFileClicked handler or fetches the base64 data
 * and mime type itself. It then copies the content back into the dto and re-renders.
 * BuildRenderTree picks from the file extension whether to show an image, an embedded viewer, or a
 * warning, and adds a download button when the parent handles downloads.
 */
using System;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Shared.Controls;

public class DocumentsViewer : ComponentBase
{
    [Parameter] public ErgazomenosEggrafoDto ErgazomenosEggrafo { get; set; }
    [Parameter] public Guid? DmsId { get; set; }
    [Parameter] public string FileName { get; set; }
    [Parameter] public string FileBase64 { get; set; }
    [Parameter] public EventCallback OnDownloadClicked { get; set; }
    [Parameter] public EventCallback OnViewFileClicked { get; set; }
    [Inject] public ErgazomenoiEggrafaHttpService ErgazomenoiEggrafaHttpService { get; set; }
    [Inject] public IJSRuntime js { get; set; }
    [Inject] public IToaster Toaster { get; set; }
    [Inject] public NavigationManager NavigationManager { get; set; }
    public bool IsLoading { get; set; }
    public string MimeType { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // Passing both sources is rejected with an exception; passing only ErgazomenosEggrafo
        // makes its DmsId the one that is loaded.
        if (DmsId.HasValue && ErgazomenosEggrafo != null)
            throw new Exception("Only Parameters (DmsId combined with FileName & FileBase64) or ErgazomenosEggrafo should be passed");

        if (ErgazomenosEggrafo != null)
        {
            DmsId = ErgazomenosEggrafo.DmsId;
        }

        await LoadData();
    }

    /// <summary>
    /// Plain concatenation with BaseUri, which ends in a slash, so url should be relative with no
    /// leading slash.
    /// </summary>
    public string ToAbsoluteUrl(string url)
    {
        return NavigationManager.BaseUri + url;
    }

    private async Task LoadData()
    {
        // Without a DmsId nothing loads and IsLoading stays false, so the render shows only the
        // "no document" warning.
        if (!DmsId.HasValue)
            return;

        IsLoading = true;
        // When the parent handles OnViewFileClicked, no fetch happens here: FileBase64 keeps
        // whatever the parent supplied, and MimeType stays unset.
        if (OnViewFileClicked.HasDelegate)
            await OnViewFileClicked.InvokeAsync();
        else
        {
            // The result is a pair whose Key is the mime type and whose Value is the content, used
            // unchanged as the src of the image or embed.
            var file = await ErgazomenoiEggrafaHttpService.GetFileBase64(DmsId.Value);

            FileBase64 = file.Value;
            // Despite its name, MimeType receives the extension derived from the mime type; it is
            // later joined to FileName for the type checks.
            MimeType = FileHelper.GetFileExtensionFromMimeType(file.Key);
        }

        if (ErgazomenosEggrafo != null)
        {
            // Writing the content back lets the caller's dto keep what was loaded.
            ErgazomenosEggrafo.FileBase64 = FileBase64;
        }

        IsLoading = false;
        // Triggers a render so the loader hides and the loaded content appears.
        StateHasChanged();
    }

    /// <summary>
    /// The layout is an outer carousel div holding the loader and an inner div; the inner div holds
    /// either a warning or the content plus its button row.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", "carouselControls");
        builder.AddAttribute(2, "class", "carousel slide");
        builder.AddAttribute(3, "data-ride", "carousel");

        builder.OpenComponent<EgLoader>(4);
        builder.AddAttribute(5, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "carousel-inner");

        // This warning says that no uploaded document exists in the DMS to view.
        if (!DmsId.HasValue)
        {
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "d-flex align-items-center justify-content-center");
            builder.OpenElement(11, "small");
            builder.AddAttribute(12, "class", "text-warning text-center my-5");
            builder.AddMarkupContent(13, "<i class=\"fas fa-exclamation-circle\"></i> ");
            builder.AddContent(14, "Δεν υπάρχει ανεβασμένο Έγγραφο στον Dms πρός Προβολή");
            builder.CloseElement();
            builder.CloseElement();
        }

        // Content renders only for non-blank data, so a DmsId with empty content shows nothing but
        // the loader.
        if (!string.IsNullOrWhiteSpace(FileBase64))
        {
            // For example, FileName "report" with extension "pdf" gives "report.pdf"; every
            // FileHelper check below goes by this name.
            var fullFileName = FileName + "." + MimeType;

            builder.OpenElement(15, "div");
            if (FileHelper.IsImageFile(fullFileName))
            {
                builder.OpenElement(16, "img");
                builder.AddAttribute(17, "class", "carousel-image");
                builder.AddAttribute(18, "src", FileBase64);
                builder.AddAttribute(19, "style", "width:100%;height:100%;object-fit: contain;");
                builder.CloseElement();
            }
            else if (FileHelper.IsTextFile(fullFileName))
            {
                // Only some text types are embedded, and they are always declared as
                // application/pdf; the rest get a message listing
                // FileHelper.ViewableTextFileExtensions.
                if (FileHelper.CanViewTextFileInWebBrowser(fullFileName))
                {
                    builder.OpenElement(20, "embed");
                    builder.AddAttribute(21, "class", "carousel-image");
                    builder.AddAttribute(22, "src", FileBase64);
                    builder.AddAttribute(23, "type", "application/pdf");
                    builder.AddAttribute(24, "style", "width:100%;height:80vh;z-index:999;");
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(25, "div");
                    builder.AddAttribute(26, "class", "d-flex align-items-center justify-content-center");
                    builder.OpenElement(27, "small");
                    builder.AddAttribute(28, "class", "text-warning text-center my-5");
                    builder.AddMarkupContent(29, "<i class=\"fas fa-exclamation-circle\"></i> ");
                    builder.AddContent(30, "Μόνο αρχεία τύπου " + string.Join(", ", FileHelper.ViewableTextFileExtensions) + " μπορούν να προβληθούν μέσω του περιηγητή.");
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            else
            {
                builder.AddMarkupContent(31, "<div class=\"d-flex align-items-center justify-content-center\"><small class=\"text-warning text-center my-2\"><i class=\"fas fa-exclamation-circle\"></i> Άγνωστος Τύπος Αρχείου</small></div>");
            }
            builder.CloseElement();

            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "d-flex align-items-center justify-content-center mt-1");
            // The button row div is always emitted, but it stays empty unless the parent handles
            // OnDownloadClicked.
            if (OnDownloadClicked.HasDelegate)
            {
                builder.OpenElement(35, "button");
                builder.AddAttribute(36, "type", "button");
                builder.AddAttribute(37, "class", "btn btn-primary mb-0 mr-1");
                builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnDownloadClicked.InvokeAsync()));
                builder.AddMarkupContent(39, "<i class=\"fas fa-file-download\"></i> ΛΗΨΗ");
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        // These close the carousel-inner div and then the outer carousel div.
        builder.CloseElement();
        builder.CloseElement();
    }
}
