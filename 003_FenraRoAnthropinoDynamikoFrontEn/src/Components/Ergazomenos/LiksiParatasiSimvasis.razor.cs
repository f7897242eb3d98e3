/*
 * Shows a form for ending an employee's contract, or for extending it when IsLiksiSimvasis is
 * false, with optional payroll flags and one optional attached document. OnInitializedAsync loads
 * the document types for the current mode and sets Model to a request of the matching derived
 * type. BuildRenderTree binds the form controls straight to Model and Eggrafo. On submit, the same
 * handler takes one of two paths. In mass-action mode it hands Model back to the parent through a
 * callback. Otherwise it checks the document pair and posts the request with the uploaded streams
 * through MazikesEnergiesHttpService.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos
{
    [Layout(typeof(LayoutChooser))]
    public class LiksiParatasiSimvasis : ComponentBase
    {
        [Parameter]
        public int ErgazomenosId { get; set; }

        [Parameter]
        public EventCallback OnCanceledClicked { get; set; }

        [Parameter]
        public bool IsLiksiSimvasis { get; set; }

        [Parameter]
        public bool IsInMazikiEnergeia { get; set; }

        [Parameter]
        public bool ShowReturnButton { get; set; }

        /// <summary>
        /// Used only in mass-action mode as the starting model, so edits change the parent's
        /// instance directly. It must be the derived type that matches IsLiksiSimvasis, because the
        /// `as` cast in OnInitializedAsync gives null for any other type.
        /// </summary>
        [Parameter]
        public LiksiParatasiErgazomenouRequestBaseDto Request { get; set; }

        [Parameter]
        public EventCallback<LiksiErgazomenouRequestDto> OnLiksiRequestChanged { get; set; }

        [Parameter]
        public EventCallback<ParatasiErgazomenouRequestDto> OnParatasiRequestChanged { get; set; }

        /// <summary>
        /// Receives the same Eggrafo and StreamContentLst instances the component keeps editing,
        /// not copies, so later changes are visible to the parent.
        /// </summary>
        [Parameter]
        public EventCallback<Pair<ErgazomenosEggrafoListDto, List<TaldevelStreamContent>>> OnAddFileClicked { get; set; }

        [Inject]
        public MazikesEnergiesHttpService MazikesEnergiesHttpService { get; set; }

        [Inject]
        public BlazorAppOptions BlazorAppOptions { get; set; }

        [Inject]
        public CacheListsService CacheListsService { get; set; }
        [Inject]
        public IProsopikoAppStateService _appStateSrv { get; set; }

        [Inject]
        public IToaster Toaster { get; set; }

        /// <summary>
        /// Until OnInitializedAsync assigns it after its first await, this holds whatever the
        /// parent passed, possibly null. BuildRenderTree draws nothing in that case.
        /// </summary>
        [Parameter]
        public LiksiParatasiErgazomenouRequestBaseDto Model { get; set; }

        /// <summary>
        /// Uploaded files waiting to be sent. The UI shows the upload button only while this is
        /// empty, so at most one file is added before the user must remove it.
        /// </summary>
        public List<TaldevelStreamContent> StreamContentLst { get; set; } = new();
        /// <summary>
        /// Metadata for the single optional document. It is added to Model.ErgazomenosEggrafoList
        /// only on a direct submit.
        /// </summary>
        public ErgazomenosEggrafoListDto Eggrafo { get; set; } = new();
        public EidosEggrafouDto[] EidiEggrafou { get; set; }
        public int EidosEggrafouId { get; set; }

        [Parameter]
        public bool IsFileUploadEnabled { get; set; } = true;

        /// <summary>
        /// Both branches follow the same pattern: load the cached document types for the mode, then
        /// create a fresh request of the matching type, or reuse Request in mass-action mode.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (IsLiksiSimvasis)
            {
                EidiEggrafou = await CacheListsService.GetAllEidiEggrafoySymvasisCached();

                Model = new LiksiErgazomenouRequestDto();
                if (IsInMazikiEnergeia && Request is not null)
                {
                    Model = Request as LiksiErgazomenouRequestDto;
                }
            }
            else
            {
                EidiEggrafou = await CacheListsService.GetAllEidiEggrafoyStoicheiouSymvasisCached();

                Model = new ParatasiErgazomenouRequestDto();
                if (IsInMazikiEnergeia && Request is not null)
                {
                    Model = Request as ParatasiErgazomenouRequestDto;
                }
            }
            // Runs in both modes. In mass-action mode Model is the parent's Request instance, so
            // this also writes the employee id into the parent's object.
            Model.ErgazomenosId = ErgazomenosId;
        }

        /// <summary>
        /// Handles both the Return button (mass-action mode) and the Λήξη/Παράταση button. In
        /// mass-action mode nothing is sent; the model is only reported back through the callback
        /// for the current request type.
        /// </summary>
        private async Task OnMazikiEnergeiaLiskisSimvasis()
        {
            if (IsInMazikiEnergeia)
            {
                if (IsLiksiSimvasis)
                {
                    await OnLiksiRequestChanged.InvokeAsync(Model as LiksiErgazomenouRequestDto);
                }
                else
                {
                    await OnParatasiRequestChanged.InvokeAsync(Model as ParatasiErgazomenouRequestDto);
                }
                return;
            }

            // A document type and a file must be given together or not at all. Example: type 5
            // with one file, or type 0 with no file, both submit. Type 5 with no file, or type 0
            // with a file, shows the info message instead.
            if ((Eggrafo.EidosEggrafouId != 0 && StreamContentLst.Any()) || (Eggrafo.EidosEggrafouId == 0 && !StreamContentLst.Any()))
            {
                // Eggrafo is added only when a document was given, and only once, so a second
                // submit after a failed call does not send the same instance again.
                if (Eggrafo.EidosEggrafouId != 0 && !Model.ErgazomenosEggrafoList.Contains(this.Eggrafo))
                {
                    Model.ErgazomenosEggrafoList.Add(this.Eggrafo);
                }

                if (IsLiksiSimvasis)
                {
                    var dto = Model as LiksiErgazomenouRequestDto;
                    // The file streams travel beside the dto. Their descriptive metadata travels
                    // inside the dto's ErgazomenosEggrafoList.
                    await MazikesEnergiesHttpService.LiksiErgazomenou(dto, StreamContentLst);
                }
                else
                {
                    var dto = Model as ParatasiErgazomenouRequestDto;
                    await MazikesEnergiesHttpService.ParatasiErgazomenou(dto, StreamContentLst);
                }
                // Reuses the cancel callback to let the parent close the form, after the HTTP call
                // returns.
                await OnCanceledClicked.InvokeAsync();
            }
            else
            {
                Toaster.Info("Για εισαγωγή αρχείου είναι υποχρεωτική η συμπλήρωση είδους εγγράφου και η μεταφόρτωση αρχείου.");
            }
        }

        /// <summary>
        /// Copies the chosen type's DMS domain name onto the document. When the combo is cleared
        /// the id is 0, no entry matches, FirstOrDefault returns null, and the name becomes null.
        /// </summary>
        private void OnEidosEggrafouChange()
        {
            var eidosEggrafou = EidiEggrafou.FirstOrDefault(ee => ee.Id == Eggrafo.EidosEggrafouId);
            Eggrafo.DmsDomainType = eidosEggrafou?.DmsDomainType.Name;
        }

        /// <summary>
        /// Marks the document final and stamps the current local time as its submission date each
        /// time a file is picked.
        /// </summary>
        private async Task OnInputFileClicked(InputFileChangeEventArgs e)
        {
            Eggrafo.KatastasiEggrafou = KatastasiEggrafou.Oristiko;
            Eggrafo.ImerominiaProskomisis = DateTime.Now;
            // The browser file stream is opened with the configured size limit and is read only
            // later, when MazikesEnergiesHttpService sends it.
            var content = new TaldevelStreamContent()
            {
                FileName = e.File.Name,
                StreamContent = new StreamContent(e.File.OpenReadStream(_appStateSrv.FrontEndOptions.MaxAllowedUploadSizeInBytes))
            };
            StreamContentLst.Add(content);
            var pair = new Pair<ErgazomenosEggrafoListDto, List<TaldevelStreamContent>>(Eggrafo, StreamContentLst);
            // Tells the parent about the document and the file list after every upload.
            await OnAddFileClicked.InvokeAsync(pair);
        }

        private void OnRemoveFile(TaldevelStreamContent stream)
        {
            StreamContentLst.Remove(stream);

            // Re-renders so the upload button shows again once the list becomes empty.
            StateHasChanged();
        }

        /// <summary>
        /// The render tree is written by hand. Each call site uses a fixed literal sequence number,
        /// and the two branches of a condition use different numbers. Blazor's diff relies on these
        /// numbers to match old and new frames.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Model is null)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row d-flex");
            builder.AddMarkupContent(2, "<h5 class=\"taldevel-underlined-panel-header ms-1\">Λήξη στοιχείων προσωπικού</h5>");

            // Each date picker helper call gets its own outer sequence number, so the termination
            // picker (3) and the two extension pickers (4, 5) never share one.
            if (IsLiksiSimvasis)
            {
                AddDatePicker(builder, 3, "Ημερομηνία λήξης Σύμβασης",
                    (Model as LiksiErgazomenouRequestDto).ImerominiaLiksis,
                    value => (Model as LiksiErgazomenouRequestDto).ImerominiaLiksis = value,
                    () => (Model as LiksiErgazomenouRequestDto).ImerominiaLiksis);
            }
            else
            {
                AddDatePicker(builder, 4, "Ημερομηνία Έναρξης παράτασης",
                    (Model as ParatasiErgazomenouRequestDto).ImerominiaEnarxisParatasis,
                    value => (Model as ParatasiErgazomenouRequestDto).ImerominiaEnarxisParatasis = value,
                    () => (Model as ParatasiErgazomenouRequestDto).ImerominiaEnarxisParatasis);
                AddDatePicker(builder, 5, "Νέα Ημερομηνία λήξης Σύμβασης",
                    (Model as ParatasiErgazomenouRequestDto).ImerominiaNeasLiksis,
                    value => (Model as ParatasiErgazomenouRequestDto).ImerominiaNeasLiksis = value,
                    () => (Model as ParatasiErgazomenouRequestDto).ImerominiaNeasLiksis);
            }

            // These three flags exist on the base request, so they are rendered in both modes.
            AddCheckBox(builder, 6, "IsOrariaChecked", "Ωράρια",
                Model.IsOrarioChecked, value => Model.IsOrarioChecked = value, () => Model.IsOrarioChecked);
            AddCheckBox(builder, 7, "IsKartaOrometrisisChecked", "Λήξη καρτών ωρομέτρησης",
                Model.IsKartaOrometrisisChecked, value => Model.IsKartaOrometrisisChecked = value, () => Model.IsKartaOrometrisisChecked);
            AddCheckBox(builder, 8, "IsTopothetiseisChecked", "Τοποθετήσεις",
                Model.IsTopothetisiChecked, value => Model.IsTopothetisiChecked = value, () => Model.IsTopothetisiChecked);

            // The payroll section is shown only when the app is configured as the payroll variant.
            if (BlazorAppOptions.HrApp == HrApp.Misthodosia)
            {
                builder.AddMarkupContent(9, "<h5 class=\"taldevel-underlined-panel-header ms-1\">Λήξη στοιχείων μισθοδοσίας</h5>");
                builder.OpenElement(10, "div");
                builder.AddAttribute(11, "class", "col-md-12");
                // Written inline instead of through AddCheckBox because its label can carry a help
                // icon.
                builder.OpenComponent<TelerikCheckBox<bool>>(12);
                builder.AddAttribute(13, "Id", "IsLiksiStoixeionMisthodosias");
                builder.AddAttribute(14, "Value", Model.IsStoixeiaMisthodosiasChecked);
                builder.AddAttribute(15, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.IsStoixeiaMisthodosiasChecked = value));
                builder.AddAttribute(16, "ValueExpression", (Expression<Func<bool>>)(() => Model.IsStoixeiaMisthodosiasChecked));
                builder.CloseComponent();
                builder.OpenElement(17, "label");
                builder.AddAttribute(18, "for", "IsLiksiStoixeionMisthodosias");
                builder.AddAttribute(19, "class", "me-1");
                builder.AddMarkupContent(20, "Στοιχεία μισθοδοσίας");
                if (!IsLiksiSimvasis)
                {
                    // The help icon appears only when extending. The tooltip below finds it by CSS
                    // selector, so in termination mode the tooltip has no target to attach to.
                    builder.AddMarkupContent(21, "<span class=\"ml-1 stoixeioMisthodosias\"><i class=\"fa-regular fa-circle-question\"></i></span>");
                }
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenComponent<TelerikTooltip>(22);
                builder.AddAttribute(23, "TargetSelector", "span.stoixeioMisthodosias");
                // The template ignores its context and always shows the same explanation of which
                // payroll records are extended.
                builder.AddAttribute(24, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltipBuilder =>
                    tooltipBuilder.AddMarkupContent(0, "<p>Θα παραταθούν τα στοιχεία μισθοδοσίας που η ημερομηνία εως είναι ίδια με την ημερομηνία λήξης της σύμβασης</p>")));
                builder.CloseComponent();

                AddCheckBox(builder, 25, "IsStoixeiaApdChecked", "Στοιχεία ΑΠΔ",
                    Model.IsStoixeiaApdChecked, value => Model.IsStoixeiaApdChecked = value, () => Model.IsStoixeiaApdChecked);
                AddCheckBox(builder, 26, "IsParametroiMisthodosiasChecked", "Παράμετροι μισθοδοσίας",
                    Model.IsParametrosMisthodosiasChecked, value => Model.IsParametrosMisthodosiasChecked = value, () => Model.IsParametrosMisthodosiasChecked);
                AddCheckBox(builder, 27, "IsApdSymvasisChecked", "Παραμετροποίηση ΑΠΔ Σύμβασης",
                    Model.IsApdSymvasisChecked, value => Model.IsApdSymvasisChecked = value, () => Model.IsApdSymvasisChecked);
                AddCheckBox(builder, 28, "IsLogariasmoiChecked", "Λογαριασμοί",
                    Model.IsLogariasmoiChecked, value => Model.IsLogariasmoiChecked = value, () => Model.IsLogariasmoiChecked);

                // Secondment termination exists only on the termination request type.
                if (IsLiksiSimvasis)
                {
                    AddCheckBox(builder, 29, "IsApospaseisChecked", "Αποσπάσεις",
                        (Model as LiksiErgazomenouRequestDto).IsApospaseisChecked,
                        value => (Model as LiksiErgazomenouRequestDto).IsApospaseisChecked = value,
                        () => (Model as LiksiErgazomenouRequestDto).IsApospaseisChecked);
                }
            }

            // IsFileUploadEnabled defaults to true, so the parent must turn it off explicitly to
            // hide the document section.
            if (IsFileUploadEnabled)
            {
                builder.AddMarkupContent(30, "<h5 class=\"taldevel-underlined-panel-header ms-1\">Προσθήκη εγγράφου</h5>");
                builder.OpenElement(31, "div");
                builder.AddAttribute(32, "class", "row d-flex justify-content-between ms-1");

                builder.OpenElement(33, "div");
                builder.AddAttribute(34, "class", "col-md-4");
                builder.AddMarkupContent(35, "<label>Είδος Εγγράφου</label>");
                builder.OpenComponent<TelerikComboBox<EidosEggrafouDto, int>>(36);
                builder.AddAttribute(37, "Class", "w-100");
                builder.AddAttribute(38, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(39, "Data", EidiEggrafou);
                builder.AddAttribute(40, "TextField", "Perigrafi");
                builder.AddAttribute(41, "ValueField", "Id");
                builder.AddAttribute(42, "Placeholder", "Επιλογή...");
                builder.AddAttribute(43, "Filterable", true);
                builder.AddAttribute(44, "ClearButton", true);
                // OnEidosEggrafouChange reads Eggrafo.EidosEggrafouId, which the ValueChanged
                // binding below keeps updated.
                builder.AddAttribute(45, "OnChange", EventCallback.Factory.Create<object>(this, OnEidosEggrafouChange));
                builder.AddAttribute(46, "Value", Eggrafo.EidosEggrafouId);
                builder.AddAttribute(47, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Eggrafo.EidosEggrafouId = value));
                builder.AddAttribute(48, "ValueExpression", (Expression<Func<int>>)(() => Eggrafo.EidosEggrafouId));
                builder.CloseComponent();
                builder.CloseElement();

                // The section switches between a list of file names with delete buttons and the
                // upload button. It never shows both.
                if (StreamContentLst.Any())
                {
                    // Every iteration emits the same sequence numbers 49–58, so the diff matches
                    // rows by position rather than by file.
                    foreach (var stream in StreamContentLst)
                    {
                        builder.OpenElement(49, "div");
                        builder.AddAttribute(50, "class", "col-md-11 mt-1");
                        builder.AddContent(51, stream.FileName);
                        builder.CloseElement();

                        builder.OpenElement(52, "div");
                        builder.AddAttribute(53, "class", "col-md-1");
                        builder.OpenElement(54, "button");
                        builder.AddAttribute(55, "class", "btn btn-danger");
                        builder.AddAttribute(56, "type", "button");
                        // The foreach variable is a fresh variable in each iteration, so each
                        // button removes its own entry.
                        builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnRemoveFile(stream)));
                        builder.AddMarkupContent(58, "<i class=\"fas fa-trash-alt\"></i>");
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                }
                else
                {
                    builder.OpenElement(59, "div");
                    builder.AddAttribute(60, "class", "col-md-4 align-self-end");
                    builder.OpenElement(61, "label");
                    builder.AddAttribute(62, "class", "btn btn-primary m-0");
                    builder.AddMarkupContent(63, "Mεταφόρτωση Αρχείου <i class=\"fas fa-file-upload\"></i>");
                    // The hidden InputFile sits inside the styled label, so clicking the label
                    // opens the file picker.
                    builder.OpenComponent<InputFile>(64);
                    builder.AddAttribute(65, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, OnInputFileClicked));
                    builder.AddAttribute(66, "hidden", true);
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.CloseElement();
            }

            // An empty header used only as a visual divider line.
            builder.AddMarkupContent(67, "<h5 class=\"taldevel-underlined-panel-header mt-2 mb-2\"></h5>");

            if (!IsLiksiSimvasis)
            {
                builder.AddMarkupContent(68, "<div class=\"col-md-6\"><span class=\"d-flex justify-content-start\"><i class=\"fa-solid fa-circle-info me-1 mt-1\"></i>"
                    + "Στη παράταση της σύμβασης θα δημιουργηθεί ένα καινούργιο στοιχείο σύμβασης με τα πεδία να είναι ίδια με το υπάρχον ενεργό στοιχείο σύμβασης αλλά με ημερομηνία την ημερομηνία παράτασης και ενεργοποιημένη τη παράταση."
                    + "</span></div>");
            }

            // In mass-action mode there is no submit or cancel. The optional Return button runs
            // the same handler, which only passes Model back.
            if (IsInMazikiEnergeia)
            {
                if (ShowReturnButton)
                {
                    builder.OpenElement(69, "div");
                    builder.AddAttribute(70, "class", "col-md-12 d-flex justify-content-center");
                    builder.OpenElement(71, "button");
                    builder.AddAttribute(72, "type", "button");
                    builder.AddAttribute(73, "class", "btn btn-primary");
                    builder.AddAttribute(74, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnMazikiEnergeiaLiskisSimvasis));
                    builder.AddMarkupContent(75, "Επιστροφή");
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            else
            {
                builder.OpenElement(76, "div");
                // In extension mode the buttons take half the width, leaving room for the info
                // panel rendered just above.
                builder.AddAttribute(77, "class", $"{(IsLiksiSimvasis ? "col-md-12" : "col-md-6")} d-flex justify-content-end");
                builder.OpenElement(78, "div");

                builder.OpenElement(79, "button");
                builder.AddAttribute(80, "type", "button");
                builder.AddAttribute(81, "class", "btn btn-primary mr-1");
                builder.AddAttribute(82, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnMazikiEnergeiaLiskisSimvasis));
                builder.AddContent(83, IsLiksiSimvasis ? "Λήξη" : "Παράταση");
                builder.CloseElement();

                // The cancel button appears only when the parent supplied a handler.
                if (OnCanceledClicked.HasDelegate)
                {
                    builder.OpenElement(84, "button");
                    builder.AddAttribute(85, "type", "button");
                    builder.AddAttribute(86, "class", "btn btn-info");
                    builder.AddAttribute(87, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnCanceledClicked.InvokeAsync()));
                    builder.AddMarkupContent(88, "Ακύρωση");
                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Wraps its output in a region so the inner sequence numbers 0–7 are scoped to the
        /// caller's sequence. This lets the helper be called several times in one render. The
        /// setter and expression give the Telerik picker two-way binding with day/month/year
        /// display.
        /// </summary>
        private void AddDatePicker(RenderTreeBuilder builder, int sequence, string label, DateTime value, Action<DateTime> setValue, Expression<Func<DateTime>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md-4 me-2");
            builder.AddMarkupContent(2, $"<label class=\"me-1\">{label}</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime>>(3);
            builder.AddAttribute(4, "Format", "dd/MM/yyyy");
            builder.AddAttribute(5, "Value", value);
            builder.AddAttribute(6, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, setValue));
            builder.AddAttribute(7, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Uses the same region scheme as AddDatePicker. The id ties the markup label to the
        /// checkbox, so clicking the label text toggles it.
        /// </summary>
        private void AddCheckBox(RenderTreeBuilder builder, int sequence, string id, string label, bool value, Action<bool> setValue, Expression<Func<bool>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md-12");
            builder.OpenComponent<TelerikCheckBox<bool>>(2);
            builder.AddAttribute(3, "Id", id);
            builder.AddAttribute(4, "Value", value);
            builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<bool>(this, setValue));
            builder.AddAttribute(6, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.AddMarkupContent(7, $"<label for=\"{id}\" class=\"me-1\">{label}</label>");
            builder.CloseElement();
            builder.CloseRegion();
        }
    }
}
