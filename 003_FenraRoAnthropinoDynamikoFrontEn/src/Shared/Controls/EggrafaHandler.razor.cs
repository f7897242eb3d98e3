/*
 * Renders one employee document slot. When the document has a DmsId it shows an editable name box
 * with view, download, tray-edit, rename-save and delete buttons; otherwise it shows an upload
 * button. A viewer modal and a delete confirmation dialog are always rendered, and two boolean
 * flags decide whether they show. Most actions are raised to the parent through EventCallback
 * parameters, but tray editing calls FileUtils directly with the injected JS runtime.
 * IsMisthodosiaView and EditDisabled hide the rename, delete and upload controls, and
 * ViewFileDisabled hides view and download.
 */
using Telerik.Blazor.Components;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Telerik.Blazor;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Shared;
using FenraRo.Blazor.NorlaVex.Utils;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Shared.Controls;

public class EggrafaHandler : ComponentBase
{
    [Parameter]
    public ErgazomenosEggrafoDto ErgazomenosEggrafo { get; set; }

    [Parameter]
    public EventCallback OnDownloadClicked { get; set; }

    [Parameter]
    public EventCallback<string> OnChangeFileNameClicked { get; set; }

    [Parameter]
    public EventCallback OnDeleteDmsFileClicked { get; set; }

    [Parameter]
    public EventCallback<InputFileChangeEventArgs> OnCreateClicked { get; set; }

    /// <summary>
    /// Optional service supplied by the parent; when it is null at initialization, OnInitialized
    /// replaces it with the injected ErgazomenoiProsopikoEggrafaHttpService.
    /// </summary>
    [Parameter]
    public ErgazomenoiEggrafaHttpService ErgazomenoiEggrafaHttpService { get; set; }

    [Parameter]
    public bool IsMisthodosiaView { get; set; }

    [Parameter]
    public bool EditDisabled { get; set; }

    [Parameter]
    public bool ViewFileDisabled { get; set; }

    [Inject]
    public ErgazomenoiEggrafaHttpService ErgazomenoiProsopikoEggrafaHttpService { get; set; }
    [Inject]
    public IJSRuntime JsRuntime { get; set; }

    /// <summary>Indicates that the document viewer should open.</summary>
    public bool IsViewModalOpen { get; set; }
    /// <summary>Indicates that the delete confirmation dialog should open.</summary>
    public bool IsDeleteDialogOpen { get; set; }
    /// <summary>
    /// Defaults to true and is combined with ViewFileDisabled, so the in-browser view button
    /// appears only when this is true and ViewFileDisabled is false.
    /// </summary>
    [Parameter]
    public bool CanViewInBrowser { get; set; } = true;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The header is shown whenever IsMisthodosiaView is false, even with a null document;
        // under IsMisthodosiaView it needs a DmsId. For example, IsMisthodosiaView true with a
        // null document renders only the hidden modal and dialog.
        if (!IsMisthodosiaView || ErgazomenosEggrafo?.DmsId.HasValue == true)
        {
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "cp-0 d-flex w-100");
            builder.AddMarkupContent(2, "\r\n        Αρχείο\r\n        ");
            builder.AddMarkupContent(3, "<div id=\"infoToolTip\" class=\"ml-1\"><i id=\"infoToolTip\" class=\"far fa-question-circle\"></i></div>\r\n        ");
            builder.OpenComponent<TelerikTooltip>(4);
            builder.AddAttribute(5, "TargetSelector", "#infoToolTip");
            builder.AddAttribute(6, "ShowOn", TooltipShowEvent.Click);
            builder.AddAttribute(7, "Width", "300px");
            builder.AddAttribute(8, "Position", TooltipPosition.Bottom);
            // The template ignores its context and shows the naming rules followed by the DmsId.
            // The null-conditional is needed because this header can render while
            // ErgazomenosEggrafo is null.
            RenderFragment<TooltipTemplateContext> tooltipTemplate = context => tooltipBuilder =>
            {
                tooltipBuilder.AddMarkupContent(10, "<p>Το όνομα του αρχείου μπορεί να περιέχει λατινικούς χαρακτήρες, ελληνικούς χαρακτήρες, κενά και _</p>\r\n                ");
                tooltipBuilder.AddMarkupContent(11, "<p>Δεν είναι υποχρεωτικός ο τύπος του αρχείου στο τέλος του ονόματος. (π.χ. .pdf)</p>\r\n                ");
                tooltipBuilder.OpenElement(12, "p");
                tooltipBuilder.AddContent(13, ErgazomenosEggrafo?.DmsId);
                tooltipBuilder.CloseElement();
            };
            builder.AddAttribute(9, "Template", tooltipTemplate);
            builder.CloseComponent();
            builder.CloseElement();
        }

        if (ErgazomenosEggrafo != null && ErgazomenosEggrafo.DmsId.HasValue)
        {
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "input-group w-100 m-0 p-0 pr-2");

            builder.OpenElement(16, "input");
            builder.AddAttribute(17, "type", "text");
            builder.AddAttribute(18, "class", "form-control");
            builder.AddAttribute(19, "value", BindConverter.FormatValue(ErgazomenosEggrafo.DocumentName));
            // The binder writes each committed edit straight into ErgazomenosEggrafo.DocumentName,
            // which is the value the rename-save button below passes to OnChangeFileNameClicked.
            builder.AddAttribute(20, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => { ErgazomenosEggrafo.DocumentName = value; }, ErgazomenosEggrafo.DocumentName));
            // Tells the renderer that the browser itself changes the value attribute, so diffing
            // does not fight the user's typing.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(21, "\r\n        ");

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "input-group-append");

            if (!ViewFileDisabled && CanViewInBrowser)
            {
                builder.OpenElement(24, "button");
                builder.AddAttribute(25, "type", "button");
                builder.AddAttribute(26, "class", "input-group-text btn text-info");
                builder.AddAttribute(27, "title", "Προβολή στον Περιηγητή");
                // Only sets the flag; because the callback's receiver is this component, it
                // re-renders and the Modal below receives IsOpen true.
                builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsViewModalOpen = true; }));
                builder.AddMarkupContent(29, "<i class=\"far fa-eye\"></i>");
                builder.CloseElement();
            }

            // Download is offered only when the parent bound a handler, since the button does
            // nothing but forward the click.
            if (!ViewFileDisabled && OnDownloadClicked.HasDelegate)
            {
                builder.OpenElement(30, "button");
                builder.AddAttribute(31, "type", "button");
                builder.AddAttribute(32, "class", "input-group-text btn text-primary");
                builder.AddAttribute(33, "title", "Λήψη");
                builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnDownloadClicked.InvokeAsync()));
                builder.AddMarkupContent(35, "<i class=\"fas fa-file-download\"></i>");
                builder.CloseElement();
            }

            if (ErgazomenosEggrafo.DmsId.HasValue)
            {
                builder.OpenElement(36, "button");
                builder.AddAttribute(37, "type", "button");
                builder.AddAttribute(38, "class", "input-group-text btn text-primary");
                builder.AddAttribute(39, "title", "Επεξεργασία");
                // Tray editing bypasses the parent and calls FileUtils with the JS runtime and the
                // document's DmsId.
                builder.AddAttribute(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => FileUtils.EditFileWithTrayAsync(JsRuntime, ErgazomenosEggrafo.DmsId.Value)));
                builder.AddMarkupContent(41, "<i class=\"far fa-edit\"></i>");
                builder.CloseElement();
            }

            if (!IsMisthodosiaView)
            {
                // Rename-save needs a bound handler and editing enabled, and it sends the name
                // currently held in the DTO after any edits from the text box.
                if (OnChangeFileNameClicked.HasDelegate && !EditDisabled)
                {
                    builder.OpenElement(42, "button");
                    builder.AddAttribute(43, "type", "button");
                    builder.AddAttribute(44, "class", "input-group-text btn text-primary");
                    builder.AddAttribute(45, "title", "Επεξεργασία");
                    builder.AddAttribute(46, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnChangeFileNameClicked.InvokeAsync(ErgazomenosEggrafo.DocumentName)));
                    builder.AddMarkupContent(47, "<i class=\"far fa-save\"></i>");
                    builder.CloseElement();
                }

                // This button raises OnDeleteDmsFileClicked at once. The confirmation dialog
                // further down is shown only through OnDeleteFileClicked.
                if (OnDeleteDmsFileClicked.HasDelegate && !EditDisabled)
                {
                    builder.OpenElement(48, "button");
                    builder.AddAttribute(49, "type", "button");
                    builder.AddAttribute(50, "class", "input-group-text btn text-danger");
                    builder.AddAttribute(51, "title", "Διαγραφή");
                    builder.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnDeleteDmsFileClicked.InvokeAsync()));
                    builder.AddMarkupContent(53, "<i class=\"far fa-trash-alt\"></i>");
                    builder.CloseElement();
                }
            }

            // Closes the input-group-append div and then the outer input-group div, in that order.
            builder.CloseElement();
            builder.CloseElement();
        }
        else if (!IsMisthodosiaView && !EditDisabled)
        {
            builder.OpenElement(54, "label");
            builder.AddAttribute(55, "class", "btn btn-primary m-0");
            builder.AddMarkupContent(56, "\r\n        Mεταφόρτωση Αρχείου\r\n        <i class=\"fas fa-file-upload\"></i>\r\n        ");
            builder.OpenComponent<InputFile>(57);
            builder.AddAttribute(58, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, (InputFileChangeEventArgs e) => OnCreateClicked.InvokeAsync(e)));
            builder.AddAttribute(59, "hidden", true);
            builder.CloseComponent();
            builder.CloseElement();
        }

        // The viewer modal is always in the tree and its visibility comes from IsViewModalOpen.
        // ModalClosed resets the flag so the view button can open it again.
        builder.OpenComponent<Modal>(60);
        builder.AddAttribute(61, "IsOpen", IsViewModalOpen);
        builder.AddAttribute(62, "FixedWidth", "80%");
        builder.AddAttribute(63, "Title", "Προβολή Εγγράφου");
        builder.AddAttribute(64, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { IsViewModalOpen = false; }));
        RenderFragment viewerContent = contentBuilder =>
        {
            contentBuilder.OpenComponent<DocumentsViewer>(66);
            contentBuilder.AddAttribute(67, "ErgazomenosEggrafo", ErgazomenosEggrafo);
            // Re-wraps the parent's download callback so a download from inside the viewer reaches
            // the same handler as the inline button.
            contentBuilder.AddAttribute(68, "OnDownloadClicked", EventCallback.Factory.Create(this, OnDownloadClicked));
            contentBuilder.CloseComponent();
        };
        builder.AddAttribute(65, "ChildContent", viewerContent);
        builder.CloseComponent();
        builder.AddMarkupContent(69, "\r\n\r\n");

        builder.OpenComponent<ConfirmationDialog>(70);
        // Confirming raises OnDeleteDmsFileClicked without clearing IsDeleteDialogOpen; the flag
        // is cleared by OnParametersSet once the parent passes back a document without a DmsId.
        // Cancelling clears it directly.
        builder.AddAttribute(71, "OnConfirm", EventCallback.Factory.Create(this, OnDeleteDmsFileClicked));
        builder.AddAttribute(72, "Visible", IsDeleteDialogOpen);
        builder.AddAttribute(73, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IsDeleteDialogOpen = false; }));
        // With a null document the name part is empty, leaving only the fixed text and the
        // question mark.
        builder.AddAttribute(74, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το Αρχείο " + ErgazomenosEggrafo?.DocumentName + ";");
        builder.AddAttribute(75, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render, so an explicitly supplied service takes precedence and
    /// the injected one is only the fallback.
    /// </summary>
    protected override void OnInitialized()
    {
        if (ErgazomenoiEggrafaHttpService == null)
        {
            ErgazomenoiEggrafaHttpService = ErgazomenoiProsopikoEggrafaHttpService;
        }
    }

    /// <summary>
    /// Runs after every parameter update. Once the document is gone or has lost its DmsId, a
    /// still-open delete dialog is closed, which completes the confirm flow started by
    /// OnDeleteFileClicked.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (ErgazomenosEggrafo == null || !ErgazomenosEggrafo.DmsId.HasValue)
        {
            if (IsDeleteDialogOpen)
            {
                IsDeleteDialogOpen = false;
            }
        }
    }

    /// <summary>External call to open the Delete File confirmation dialog.</summary>
    public void OnDeleteFileClicked()
    {
        // Only sets the flag; the ConfirmationDialog picks it up as its Visible value on this
        // component's next render.
        IsDeleteDialogOpen = true;
    }
}
