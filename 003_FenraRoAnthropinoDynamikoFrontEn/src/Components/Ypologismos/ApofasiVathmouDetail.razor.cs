/*
 * Shows an edit form for one VathmosApofasiDto, saves it through YpologismosHttpService and passes
 * the saved copy to the parent through OnApofasiCreated or OnApofasiUpdated. OnInitializedAsync
 * first loads the combo-box pairs and the linked documents, and only then creates the EditContext
 * that lets BuildRenderTree emit the form. BuildForm writes that form by hand with
 * RenderTreeBuilder calls. Model and _editContext are shared by every handler and are replaced
 * together whenever the server returns a new copy, either on save or after automatic protocol
 * registration. Registration takes two steps: the stamp button opens a ConfirmationDialog, and
 * only its OnConfirm calls the service. Document changes from UploadEggrafa update EggrafaToShow
 * and are forwarded to the parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Abstractions.Helpers;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Validators;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.DataModel;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos
{
    [Layout(typeof(LayoutChooser))]
    public class ApofasiVathmouDetail : ComponentBase
    {
        /// <summary>
        /// Edited in place by the form bindings and reassigned by this component to the object the
        /// service returns after each save or registration.
        /// </summary>
        [Parameter] public VathmosApofasiDto Model { get; set; }
        [Parameter] public bool IsInMisthodosia { get; set; }
        [Parameter] public bool IsFromYpologismoDetail { get; set; }
        /// <summary>
        /// When the parent supplies this list, OnInitializedAsync uses it as is and skips the
        /// document request; when it is null, the first page of documents is fetched instead.
        /// </summary>
        [Parameter] public List<ErgazomenosEggrafoListDto> EggrafaApofaseonVathmou { get; set; }
        /// <summary>
        /// Raised by EggrafaChanged only when the parent has bound a handler.
        /// </summary>
        [Parameter] public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChanged { get; set; }
        [Parameter] public EventCallback OnBackClicked { get; set; }
        [Parameter] public EventCallback<VathmosApofasiDto> OnApofasiCreated { get; set; }
        [Parameter] public EventCallback<VathmosApofasiDto> OnApofasiUpdated { get; set; }
        /// <summary>
        /// When set and its VathmoiApofasis list is non-null, a newly created decision is appended
        /// to that list in place.
        /// </summary>
        [Parameter] public YpologismosProsopikouErgazomenosDto YpologismosProsopikouErgazomenos { get; set; }
        /// <summary>
        /// Toggles the read-only employee row with the ErgazomenosNavigation link at the top of the
        /// form.
        /// </summary>
        [Parameter] public bool ShowErgazomenosInfo { get; set; }

        [Inject] private IProsopikoAppStateService _appStateSrv { get; set; }
        [Inject] private YpologismosHttpService ypologismosHttpService { get; set; }
        [Inject] private ErgazomenoiEggrafaHttpService ergazomenoiEggrafaHttpService { get; set; }
        [Inject] private PairsProsopikoHttpService PairsHttpService { get; set; }
        /// <summary>
        /// Holds the report menu that InitReports fills; a null ReportItems list leaves it
        /// untouched.
        /// </summary>
        [CascadingParameter] public ModalToolbarItems ModalToolbarItems { get; set; }


        /// <summary>
        /// Key/value pairs for the combo box; null until the first await in OnInitializedAsync
        /// completes, but the form is not rendered before then.
        /// </summary>
        public List<Pair<int, string>> LogoiApoktisisPairs { get; set; }
        /// <summary>
        /// Drives EgLoader; it is raised only around the automatic protocol call.
        /// </summary>
        public bool IsExecuting{ get; set; }
        /// <summary>
        /// Bound to the dialog's Visible attribute and cleared by both the confirm and the cancel
        /// handlers.
        /// </summary>
        public bool IsAftomatiProtokollisiConfirmationModalOpen { get; set; }
        /// <summary>
        /// Null until OnInitializedAsync finishes; replaced together with Model after server calls.
        /// </summary>
        private EditContext _editContext;
        /// <summary>
        /// The list handed to UploadEggrafa. It comes from the parameter, from the subset request,
        /// or from the latest change event.
        /// </summary>
        public List<ErgazomenosEggrafoListDto> EggrafaToShow { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // Awaited first, so the pairs exist before _editContext is created and the combo box
            // is rendered.
            LogoiApoktisisPairs = await PairsHttpService.GetEnumPairs("LogosApoktisisKlimakiouVathmou"); 

            if (EggrafaApofaseonVathmou == null)
            {
                // Requests only the first 10 documents (StartIndex 0, Length 10), sorted on Id and
                // filtered to this employee, this document domain type and this record's Id. For a
                // new record Model.Id is 0, so the filter value is "0".
                var subsetRequest = new SubsetRequest()
                {
                    StartIndex = 0,
                    Length = 10,
                    Sorts = new List<PropertySort>()
                    {
                        new PropertySort("Id", true)
                    },
                    Filters = new List<PropertyFilter>
                    {
                        new PropertyFilter("ErgazomenosId", Model.ErgazomenosId.ToString()),
                        new PropertyFilter("DmsDomainType", ProsopikoDmsDomainTypes.ApofasiVathmou.Name),
                        new PropertyFilter("DmsDomainTypeId", Model.Id.ToString())
                    }
                };

                var eggrafaSubset = await ergazomenoiEggrafaHttpService.GetEggrafaErgazomenouSubset(subsetRequest);
                // If the response or its Data is null, EggrafaToShow stays null and UploadEggrafa
                // receives null.
                EggrafaToShow = eggrafaSubset?.Data?.ToList();
            }
            else
            {
                EggrafaToShow = EggrafaApofaseonVathmou;
            }

            // The EditContext is created last, so the form renders only after the reason pairs and
            // documents have loaded. BuildRenderTree skips the EditForm while _editContext is
            // null. It is bound to the Model instance that exists now; each later assignment of a
            // new Model rebinds it.
            _editContext = new EditContext(Model);
        }

        public async Task SaveKlimakioApofasi()
        {
            // Validate runs the validators attached to the context, including
            // ApofasiVathmouValidator through the FluentValidator placed inside the form, and
            // shows messages beside the fields; a failing form sends nothing to the server.
            if (!_editContext.Validate())
            {
                return;
            }
            // Id 0 marks a record that has never been saved; any other value is treated as
            // existing and updated.
            if (Model.Id != 0)
            {
                // Model is replaced by the server's copy, and _editContext is rebound to it after
                // the save so later validation and field tracking run against the new object.
                Model = await ypologismosHttpService.UpdateVathmosApofasi(Model);
                await OnApofasiUpdated.InvokeAsync(Model);
            }
            else
            {
                // The returned object replaces Model. Because the footer and BuildForm test
                // Model.Id against 0, the button text and the documents section switch to the
                // existing-record layout once the returned copy carries a non-zero Id.
                Model = await ypologismosHttpService.CreateVathmosApofasi(Model);
                if (YpologismosProsopikouErgazomenos?.VathmoiApofasis != null)
                {
                    // Mutating the caller's list lets any view holding the same
                    // YpologismosProsopikouErgazomenos see the new decision without another
                    // request; the update branch leaves the list alone.
                    YpologismosProsopikouErgazomenos.VathmoiApofasis.Add(Model);
                }
                await OnApofasiCreated.InvokeAsync(Model);
            }
            // If the service returns null, Model becomes null and _editContext stays bound to the
            // previous object.
            if (Model is not null)
                _editContext = new EditContext(Model);
        }

        /// <summary>
        /// Replaces all report menu entries with one print entry for this record. Its page path
        /// ends in Model?.Id, so Id 42 gives .../ApofasiaVathmouAtomikiReport/42, and a null Model
        /// leaves that segment empty.
        /// </summary>
        private void InitReports()
        {
            if (ModalToolbarItems.ReportItems == null)
            {
                return;
            }
            // Clearing first means repeated calls leave exactly one entry.
            ModalToolbarItems.ReportItems.Clear();

            ModalToolbarItems.ReportItems.Add(
                new ReportMenuItem()
                {
                    Section = "ΕΚΤΥΠΩΣΕΙΣ",
                    SubSectionList = new List<ReportMenuItem>
                    {
                        new ReportMenuItem
                        {
                           Section = "Εκτύπωση Απόφασης ΜΚ",
                           Page = $"/ProsopikoViewReports/ApofasiaVathmouAtomikiReport/{Model?.Id}",
                           IsPostRequest =  false,
                        }
                    }
                });
        }

        /// <summary>
        /// Handler for UploadEggrafa's change event.
        /// </summary>
        private async Task EggrafaChanged(List<ErgazomenosEggrafoListDto> eggrafa)
        {
            // Stored before the parent is told, so the next render passes the new list back to
            // UploadEggrafa even when no parent handler exists.
            EggrafaToShow = eggrafa;

            if (!OnEggrafaErgazomenouChanged.HasDelegate)
            {
                return;
            }
            await OnEggrafaErgazomenouChanged.InvokeAsync(eggrafa);
        }


        /// <summary>
        /// First step of automatic registration. It only opens the dialog; the service call waits
        /// for OnAftomatiProtokollisiConfirmed.
        /// </summary>
        private void OnAftomatiProtokollisiClicked()
        {
            IsAftomatiProtokollisiConfirmationModalOpen = true;
        }

        /// <summary>
        /// Closes the dialog and raises IsExecuting before the await, so the render Blazor performs
        /// when the async handler yields shows the loader instead of the dialog; the render after
        /// it completes hides the loader.
        /// </summary>
        private async Task OnAftomatiProtokollisiConfirmed()
        {
            IsAftomatiProtokollisiConfirmationModalOpen = false;
            IsExecuting = true;

            // The current Model is sent as it stands, including unsaved edits; no validation runs
            // first.
            var apofasiProtokollimeniDto = await ypologismosHttpService.AftomatiProtokollisiVathmouApofasis(Model);
            // A null result leaves Model and _editContext unchanged and skips OnApofasiUpdated.
            if (apofasiProtokollimeniDto != null)
            {
                Model = apofasiProtokollimeniDto;
                // Rebound for the same reason as after a save, since the form's field identifiers
                // refer to the old object.
                _editContext = new EditContext(Model);
                await OnApofasiUpdated.InvokeAsync(Model);
            }

            IsExecuting = false;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals so the renderer can match frames between
            // renders. Each one must stay tied to its own source line and increase within this
            // method; gaps are allowed, as when the footer jumps to 181.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card my-0");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-body");

            builder.OpenComponent<EgLoader>(4);
            // EgLoader is emitted on every pass; only its IsLoading value changes.
            builder.AddAttribute(5, "IsLoading", IsExecuting);
            builder.CloseComponent();

            // Until initialization completes, the card shows just the loader and the footer
            // buttons, and the dialog below is still emitted.
            if (_editContext != null)
            {
                builder.OpenComponent<EditForm>(6);
                builder.AddAttribute(7, "EditContext", _editContext);
                // The context argument is ignored. BuildForm writes into the fragment's own
                // builder, whose sequence numbers are separate from this method's. Being inside
                // EditForm gives the validator, pickers and ValidationMessage components the
                // cascading EditContext.
                builder.AddAttribute(8, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder => BuildForm(formBuilder)));
                builder.CloseComponent();
            }

            builder.CloseElement();

            builder.OpenElement(181, "div");
            builder.AddAttribute(182, "class", "card-footer d-flex align-items-center justify-content-center");

            builder.OpenComponent<EgButton>(183);
            // Passing this as the receiver makes Blazor re-render this component after the handler
            // runs.
            builder.AddAttribute(184, "OnClickButton", EventCallback.Factory.Create(this, async () => await OnBackClicked.InvokeAsync()));
            builder.AddAttribute(185, "ButtonText", "Επιστροφή");
            builder.AddAttribute(186, "ButtonClass", "btn-warning m-0 mr-2");
            builder.AddAttribute(187, "IconClass", "fas fa-chevron-left");
            builder.CloseComponent();

            builder.OpenComponent<EgButton>(189);
            builder.AddAttribute(190, "OnClickButton", EventCallback.Factory.Create(this, SaveKlimakioApofasi));
            // With a null Model the comparison is false, so the save text is shown.
            builder.AddAttribute(191, "ButtonText", Model?.Id == 0 ? "Δημιουργία" : "Αποθήκευση");
            builder.CloseComponent();

            // The link to the calculation that created the record appears only when that Id exists
            // and IsFromYpologismoDetail is false; it opens in a new tab.
            if (Model?.YpologismosCreatedId.HasValue == true && !IsFromYpologismoDetail)
            {
                builder.OpenElement(192, "a");
                builder.AddAttribute(193, "class", "btn btn-primary m-0 ml-2 text-uppercase");
                builder.AddAttribute(194, "target", "_blank");
                builder.AddAttribute(195, "href", $"/YpologismosProsopikou/{Model.YpologismosCreatedId}");
                builder.AddAttribute(196, "title", "Μετάβαση στον Υπολογισμό '" + Model.YpologismosCreatedPerigrafi + "'");
                builder.AddMarkupContent(197, "<i class=\"fas fa-directions\"></i> Υπολογισμός Δημ/γίας");
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();

            // Rendered outside the card on every pass; its visibility follows
            // IsAftomatiProtokollisiConfirmationModalOpen.
            builder.OpenComponent<ConfirmationDialog>(199);
            builder.AddAttribute(200, "OnConfirm", EventCallback.Factory.Create(this, OnAftomatiProtokollisiConfirmed));
            builder.AddAttribute(201, "Visible", IsAftomatiProtokollisiConfirmationModalOpen);
            // Cancel only clears the flag; the re-render that follows the EventCallback hides the
            // dialog.
            builder.AddAttribute(202, "OnCancel", EventCallback.Factory.Create(this, _ => IsAftomatiProtokollisiConfirmationModalOpen = false));
            builder.AddAttribute(203, "NotificationType", NotificationType.Info);
            builder.AddAttribute(204, "ConfirmText", "Η Απόφαση Βαθμού πρόκειται να πρωτοκολληθεί στην εφαρμογή Πρωτοκόλλου του Οργανισμού σας. Είσαστε σίγουροι;");
            builder.AddAttribute(205, "ConfirmTitle", "Επιβεβαίωση Πρωτοκόλλησης");
            builder.CloseComponent();
        }

        private void BuildForm(RenderTreeBuilder builder)
        {
            // Placed inside the EditForm so it receives the cascading EditContext that
            // SaveKlimakioApofasi validates.
            builder.OpenComponent<FenraRo.Blazor.NorlaVex.Components.FluentValidator<ApofasiVathmouValidator>>(9);
            builder.CloseComponent();

            if (ShowErgazomenosInfo)
            {
                builder.OpenElement(10, "div");
                builder.AddAttribute(11, "class", "form-group row");
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "col-12");
                builder.AddMarkupContent(14, "<label>Εργαζόμενος</label>");
                builder.OpenComponent<ErgazomenosNavigation>(15);
                builder.AddAttribute(16, "ErgazomenosId", (int?)Model.ErgazomenosId);
                builder.AddAttribute(17, "Text", Model.ErgazomenosPerigrafi);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }

            // Sets the width of the three columns in the next row. In a 12-column Bootstrap grid,
            // col-md-4 × 3 = 12 fills the row, while col-md-3 × 3 = 9 leaves a quarter of it empty
            // when IsInMisthodosia is true.
            var columnClass = IsInMisthodosia ? "col-md-3" : "col-md-4";

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "form-group row");

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", columnClass);
            builder.AddMarkupContent(22, "<label>Πίνακας Κλιμακίου</label>");
            builder.OpenElement(23, "input");
            builder.AddAttribute(24, "type", "text");
            builder.AddAttribute(25, "class", "form-control");
            // The table and step descriptions are display-only; disabled inputs have no change
            // handler, so these values cannot be edited here.
            builder.AddAttribute(26, "value", Model.PinakasVathmonPerigrafi);
            builder.AddAttribute(27, "disabled", true);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", columnClass);
            builder.AddMarkupContent(31, "<label>Κλιμάκιο</label>");
            builder.OpenElement(32, "input");
            builder.AddAttribute(33, "type", "text");
            builder.AddAttribute(34, "class", "form-control");
            builder.AddAttribute(35, "value", Model.VathmosPerigrafi);
            builder.AddAttribute(36, "disabled", true);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", columnClass);
            builder.AddMarkupContent(40, "<label>Ημ. Ισχύος</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime>>(41);
            builder.AddAttribute(42, "Class", "form-control");
            builder.AddAttribute(43, "Value", Model.ImerominiaIschyos);
            builder.AddAttribute(44, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.ImerominiaIschyos = value));
            // ValueExpression identifies the Model property to the EditContext, so the picker's
            // changes are tracked as that field and the ValidationMessage for the same expression
            // matches it.
            builder.AddAttribute(45, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.ImerominiaIschyos));
            builder.CloseComponent();
            // Uses 47 and 48, so the next literal is 50.
            AddValidationMessage(builder, 47, () => Model.ImerominiaIschyos);
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "form-group row");

            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "class", "col-md-4");
            builder.AddMarkupContent(54, "<label>Λόγος Απόκτησης</label>");
            // Items are Pair<int, string>. Key is stored in LogosApoktisisInt, and Value is shown
            // and matched by substring when filtering.
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int>>(55);
            builder.AddAttribute(56, "Class", "w-100");
            builder.AddAttribute(57, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(58, "Data", LogoiApoktisisPairs);
            builder.AddAttribute(59, "ValueField", "Key");
            builder.AddAttribute(60, "TextField", "Value");
            builder.AddAttribute(61, "Filterable", true);
            builder.AddAttribute(62, "Placeholder", "Επιλογή...");
            builder.AddAttribute(63, "Value", Model.LogosApoktisisInt);
            builder.AddAttribute(64, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.LogosApoktisisInt = value));
            builder.AddAttribute(65, "ValueExpression", (Expression<Func<int>>)(() => Model.LogosApoktisisInt));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(67, "div");
            builder.AddAttribute(68, "class", "col-md-4");
            builder.AddMarkupContent(69, "<label>Ημ. Απόφασης</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime>>(70);
            builder.AddAttribute(71, "Class", "form-control");
            builder.AddAttribute(72, "Value", Model.ImerominiaApofasis);
            builder.AddAttribute(73, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.ImerominiaApofasis = value));
            builder.AddAttribute(74, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.ImerominiaApofasis));
            builder.CloseComponent();
            AddValidationMessage(builder, 76, () => Model.ImerominiaApofasis);
            builder.CloseElement();

            builder.OpenElement(79, "div");
            builder.AddAttribute(80, "class", "col-md-4");
            builder.AddMarkupContent(81, "<label>Αρ. Απόφασης</label>");
            builder.OpenElement(82, "input");
            builder.AddAttribute(83, "class", "form-control");
            builder.AddAttribute(84, "value", BindConverter.FormatValue(Model.ApofasiArithmos));
            // Works like @bind on onchange: the value is written when the input changes and loses
            // focus, not on each keystroke. SetUpdatesAttributeName tells the renderer this
            // handler updates value, keeping the DOM in sync. The binder only sets the property
            // and raises no field-change notification, so this field's message refreshes on the
            // next full Validate.
            builder.AddAttribute(85, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.ApofasiArithmos = value, Model.ApofasiArithmos));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            AddValidationMessage(builder, 87, () => Model.ApofasiArithmos);
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(90, "div");
            builder.AddAttribute(91, "class", "form-group row");

            builder.OpenElement(92, "div");
            builder.AddAttribute(93, "class", "col-md-3");
            builder.AddMarkupContent(94, "<label>Ημ. ΦΕΚ</label>");
            // A nullable picker lets the date stay empty (null) rather than take a default date.
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(95);
            builder.AddAttribute(96, "Class", "form-control");
            builder.AddAttribute(97, "Value", Model.ImerominiaFek);
            builder.AddAttribute(98, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.ImerominiaFek = value));
            builder.AddAttribute(99, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.ImerominiaFek));
            builder.CloseComponent();
            AddValidationMessage(builder, 101, () => Model.ImerominiaFek);
            builder.CloseElement();

            builder.OpenElement(104, "div");
            builder.AddAttribute(105, "class", "col-md-3");
            builder.AddMarkupContent(106, "<label>Αρ. ΦΕΚ</label>");
            builder.OpenElement(107, "div");
            builder.AddAttribute(108, "class", "input-group mb-0");
            builder.OpenElement(109, "input");
            builder.AddAttribute(110, "class", "form-control");
            builder.AddAttribute(111, "value", BindConverter.FormatValue(Model.FekArithmos));
            builder.AddAttribute(112, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.FekArithmos = value, Model.FekArithmos));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(114, "div");
            builder.AddAttribute(115, "class", "col-md-3");
            builder.AddMarkupContent(116, "<label>Ημ. Πρωτ. Απόφασης</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(117);
            builder.AddAttribute(118, "Class", "form-control");
            // When the record was registered automatically, the protocol date is locked here; the
            // number input below follows the same flag.
            builder.AddAttribute(119, "Enabled", !Model.ProtokolloIsAuto);
            builder.AddAttribute(120, "Value", Model.ProtokolloImerominia);
            builder.AddAttribute(121, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.ProtokolloImerominia = value));
            builder.AddAttribute(122, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.ProtokolloImerominia));
            builder.CloseComponent();
            AddValidationMessage(builder, 124, () => Model.ProtokolloImerominia);
            builder.CloseElement();

            builder.OpenElement(127, "div");
            builder.AddAttribute(128, "class", "col-md-3");
            builder.AddMarkupContent(129, "<label>Αρ. Πρωτ. Απόφασης</label>");
            builder.OpenElement(130, "div");
            builder.AddAttribute(131, "class", "input-group mb-0");
            builder.OpenElement(132, "input");
            builder.AddAttribute(133, "class", "form-control");
            builder.AddAttribute(134, "disabled", Model.ProtokolloIsAuto);
            builder.AddAttribute(135, "value", BindConverter.FormatValue(Model.ProtokolloArithmos));
            builder.AddAttribute(136, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.ProtokolloArithmos = value, Model.ProtokolloArithmos));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();

            // An empty or whitespace ProtocolApiUrl hides both protocol buttons below.
            var protocolApiUrl = _appStateSrv.ProsopikoFrontEndOptions.ProtocolApiUrl;

            // The view link needs the automatic flag, a date and a configured URL;
            // GenericHelper.GetProtocolUrl builds the address from the base URL, the number and
            // the date.
            if (Model.ProtokolloIsAuto && Model.ProtokolloImerominia.HasValue && !string.IsNullOrWhiteSpace(protocolApiUrl))
            {
                builder.OpenElement(137, "div");
                builder.AddAttribute(138, "class", "input-group-append");
                builder.OpenElement(139, "a");
                builder.AddAttribute(140, "href", GenericHelper.GetProtocolUrl(protocolApiUrl, Model.ProtokolloArithmos, Model.ProtokolloImerominia.Value));
                builder.AddAttribute(141, "title", "Μετάβαση στο Πρωτόκολλο");
                builder.AddAttribute(142, "class", "btn btn-sm btn-primary mb-0");
                builder.AddAttribute(143, "target", "_blank");
                builder.AddMarkupContent(144, "<i class=\"far fa-eye mt-1\"></i>");
                builder.CloseElement();
                builder.CloseElement();
            }

            // The stamp button appears only while no protocol number is present, so it disappears
            // once a returned Model carries a number.
            if (!string.IsNullOrWhiteSpace(protocolApiUrl) && string.IsNullOrWhiteSpace(Model.ProtokolloArithmos))
            {
                builder.OpenElement(145, "div");
                builder.AddAttribute(146, "class", "input-group-append");
                builder.OpenElement(147, "button");
                builder.AddAttribute(148, "title", "Αυτόματη Πρωτοκόλληση Απόφασης");
                builder.AddAttribute(149, "class", "btn btn-primary mb-0");
                builder.AddAttribute(150, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAftomatiProtokollisiClicked));
                builder.AddMarkupContent(151, "<i class=\"fas fa-stamp\"></i>");
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
            // Placed after the input group closes, so the message renders below the grouped input
            // and its buttons.
            AddValidationMessage(builder, 153, () => Model.ProtokolloArithmos);
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(156, "div");
            builder.AddAttribute(157, "class", "form-group row");

            builder.OpenElement(158, "div");
            // Existing records use 8 of the 12 columns for comments and leave the rest to the
            // documents column; new records use the full width.
            builder.AddAttribute(159, "class", Model.Id != 0 ? "col-md-8" : "col-md-12");
            builder.AddMarkupContent(160, "<label>Σχόλια</label>");
            builder.OpenElement(161, "textarea");
            builder.AddAttribute(162, "type", "text");
            builder.AddAttribute(163, "class", "form-control");
            builder.AddAttribute(164, "value", BindConverter.FormatValue(Model.Scholio));
            builder.AddAttribute(165, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.Scholio = value, Model.Scholio));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            // Documents are shown only for saved records, because UploadEggrafa links them through
            // DmsDomainTypeId set to Model.Id.
            if (Model.Id != 0)
            {
                // For example, "Π1" and "Κ3" give "Π1 - Κ3", the description passed with uploaded
                // documents.
                var perigrafi = Model.PinakasVathmonPerigrafi + " - " + Model.VathmosPerigrafi;

                builder.OpenElement(166, "div");
                builder.AddAttribute(167, "class", "col");
                builder.AddMarkupContent(168, "<label>Έγγραφα</label>");
                builder.OpenComponent<UploadEggrafa>(169);
                builder.AddAttribute(170, "Class", "form-group d-flex flex-column");
                builder.AddAttribute(171, "ViewOption", EggrafaViewOptions.MonoKoumpi);
                builder.AddAttribute(172, "ErgazomenosId", Model.ErgazomenosId);
                builder.AddAttribute(173, "DmsDomainTypeId", (int?)Model.Id);
                builder.AddAttribute(174, "DmsDomainTypeName", "ApofasiVathmou");
                builder.AddAttribute(175, "DmsDomainTypeNameFilter", ProsopikoDmsDomainTypes.ApofasiVathmou.Name);
                builder.AddAttribute(176, "DmsDomainTypePerigrafi", perigrafi);
                builder.AddAttribute(177, "Eggrafa", EggrafaToShow);
                builder.AddAttribute(178, "TroposProvolis", TroposProvolisFormasEggrafouErgazomenou.MiniProvoliMeEidos);
                // Routes changes through EggrafaChanged, which stores the list and forwards it to
                // the parent.
                builder.AddAttribute(179, "OnEggrafaErgazomenouChange", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, EggrafaChanged));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Emits a ValidationMessage&lt;TValue&gt; for one Model property. It occupies sequence and
        /// sequence + 1, so callers must leave the following number unused.
        /// </summary>
        private static void AddValidationMessage<TValue>(RenderTreeBuilder builder, int sequence, Expression<Func<TValue>> forField)
        {
            builder.OpenComponent<ValidationMessage<TValue>>(sequence);
            builder.AddAttribute(sequence + 1, "For", forField);
            builder.CloseComponent();
        }

    }
}
