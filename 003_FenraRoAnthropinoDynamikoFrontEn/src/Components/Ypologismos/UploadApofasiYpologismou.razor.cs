/*
 * Blazor component that lets a user pick a decision number from the values the server returns for
 * one calculation and decision type, then upload a file for it. OnInitializedAsync builds the
 * request DTO from the parameters and loads the selectable numbers. BuildRenderTree draws the
 * picker, and the delete checkbox and file input once a number is chosen. HandleFileUpload checks
 * the size, sends the DTO with the file, and then raises OnFileUploaded. The combo box and
 * checkbox write into the shared DTO, and the upload reads it.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

[Layout(typeof(LayoutChooser))]
public class UploadApofasiYpologismou : ComponentBase
{
    /// <summary>
    /// These parameters are read only in OnInitializedAsync, which copies them into the DTO and
    /// uses them to choose the lookup call.
    /// </summary>
    [Parameter] public int YpologismosId { get; set; }
    [Parameter] public ApofasiYpologismouType ApofasiYpologismouType { get; set; }
    [Parameter] public EventCallback OnFileUploaded { get; set; }

    [Inject] private YpologismosHttpService _ypologismosHttpService { get; set; }
    [Inject] private IProsopikoAppStateService _appStateSrv { get; set; }
    [Inject] private IToaster _toaster { get; set; }

    /// <summary>
    /// Stays null until the lookup returns and is passed straight to the combo box as its Data.
    /// </summary>
    private List<string> DistinctApofaseis { get; set; }
    /// <summary>
    /// Feeds the EgLoader's IsLoading attribute, so the loader shows while an upload is in flight.
    /// </summary>
    public bool IsExecuting { get; set; }

    /// <summary>
    /// BuildRenderTree renders nothing while this is null, which is only before initialization
    /// starts.
    /// </summary>
    private CreateApofasiYpologismouDto CreateApofasiYpologismouDto { get; set; }


    protected override async Task OnInitializedAsync()
    {
        // The DTO is created before the await, so a render during the lookup already shows the
        // combo box, with a null data list.
        CreateApofasiYpologismouDto = new CreateApofasiYpologismouDto()
        {
            YpologismosId = YpologismosId,
            ApofasiYpologismouType = ApofasiYpologismouType
        };

        DistinctApofaseis = await getDistictApofaseisByApofasiYpologismouType();

        // When exactly one number exists, it is preselected. For example, a list of one value sets
        // ArApofasis, so the checkbox and file input appear without user input. The
        // null-conditional also covers a null list.
        if (DistinctApofaseis?.Count == 1)
        {
            CreateApofasiYpologismouDto.ArApofasis = DistinctApofaseis.First();
        }
    }

    private async Task HandleFileUpload(InputFileChangeEventArgs args)
    {
        //? file size validation
        if (args.File.Size > _appStateSrv.FrontEndOptions.MaxAllowedUploadSizeInBytes)
        {
            _toaster.Error("Το μέγεθος του αρχείου που προσπαθείτε να ανεβάσετε ξεπερνάει το μέγιστο επιτρεπόμενο Όριο");
            return;
        }

        var content = new TaldevelStreamContent()
        {
            FileName = args.File.Name,
            StreamContent = new StreamContent(args.File.OpenReadStream(_appStateSrv.FrontEndOptions.MaxAllowedUploadSizeInBytes))
        };

        // Set around the service call so the loader covers the upload.
        IsExecuting = true;
        var updatedEmployees = await _ypologismosHttpService.UploadEggrafoApofasisYpologismou(CreateApofasiYpologismouDto, content);
        IsExecuting = false;
        
        // The count shown is the value returned by the upload call.
        _toaster.Success($"Μεταφορτώθηκε η Απόφαση σε {updatedEmployees} Εργαζομένους");

        // Lets the parent react, for example by reloading, after a successful upload.
        await OnFileUploaded.InvokeAsync();
    }

    private async Task<List<string>> getDistictApofaseisByApofasiYpologismouType()
    {
        // Only the two decision types have a lookup. Any other value throws, and the exception
        // surfaces from OnInitializedAsync.
        switch (ApofasiYpologismouType)
        {
            case ApofasiYpologismouType.ApofasiVathmou:
                return await _ypologismosHttpService.GetDistinctApofaseisVathmouYpologismouPairs(YpologismosId);
            case ApofasiYpologismouType.ApofasiKlimakiou:
                return await _ypologismosHttpService.GetDistinctApofaseisKlimakiouYpologismouPairs(YpologismosId);
            default:
                throw new ArgumentOutOfRangeException(nameof(ApofasiYpologismouType));
        }
    }

    /// <summary>
    /// The render tree is built by hand. Each sequence number is a fixed constant tied to its
    /// source position, so Blazor's diff can match elements between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (CreateApofasiYpologismouDto == null)
            return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "my-0");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-body");

        builder.OpenComponent<EgLoader>(4);
        builder.AddAttribute(5, "IsLoading", IsExecuting);
        builder.CloseComponent();

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "form-group row");
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "col-12");
        builder.AddMarkupContent(11, "<label>ΑΡ. ΑΠΟΦΑΣΗΣ</label>");
        builder.OpenComponent<TelerikComboBox<string, string>>(12);
        builder.AddAttribute(13, "Class", "w-100");
        builder.AddAttribute(14, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(15, "Filterable", true);
        builder.AddAttribute(16, "Data", DistinctApofaseis);
        builder.AddAttribute(17, "ClearButton", false);
        builder.AddAttribute(18, "Placeholder", "Επιλογή...");
        builder.AddAttribute(19, "Value", CreateApofasiYpologismouDto.ArApofasis);
        // ValueChanged writes the selection back into the DTO, making a manual two-way binding
        // together with Value and ValueExpression.
        builder.AddAttribute(20, "ValueChanged", EventCallback.Factory.Create<string>(this, value => CreateApofasiYpologismouDto.ArApofasis = value));
        builder.AddAttribute(21, "ValueExpression", (Expression<Func<string>>)(() => CreateApofasiYpologismouDto.ArApofasis));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // The options and the file input appear only after a non-blank number is chosen, so every
        // upload carries an ArApofasis.
        if (!string.IsNullOrWhiteSpace(CreateApofasiYpologismouDto.ArApofasis))
        {
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "form-group row");
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "col-12");
            builder.OpenComponent<TelerikCheckBox<bool>>(26);
            builder.AddAttribute(27, "Value", CreateApofasiYpologismouDto.DiagrafiYparxontonArxeion);
            // The checkbox state travels to the server inside the DTO with the next upload.
            builder.AddAttribute(28, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => CreateApofasiYpologismouDto.DiagrafiYparxontonArxeion = value));
            builder.AddAttribute(29, "ValueExpression", (Expression<Func<bool>>)(() => CreateApofasiYpologismouDto.DiagrafiYparxontonArxeion));
            builder.CloseComponent();
            builder.AddMarkupContent(31, "<label>ΔΙΑΓΡΑΦΗ ΥΠΑΡΧΟΝΤΩΝ ΕΓΓΡΑΦΩΝ ΓΙΑ ΑΥΤΗ ΤΗΝ ΑΠΟΦΑΣΗ</label>");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "form-group row");
            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "col-12");
            builder.AddMarkupContent(36, "<label>Αρχείο</label>");
            builder.OpenComponent<InputFile>(37);
            // Choosing a file starts the upload at once. There is no separate submit step.
            builder.AddAttribute(38, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, HandleFileUpload));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }
}
