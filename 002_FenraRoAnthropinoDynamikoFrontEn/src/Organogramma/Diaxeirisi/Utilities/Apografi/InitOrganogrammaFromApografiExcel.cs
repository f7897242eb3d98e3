/*
 * A Blazor page where the user picks an inventory-excel type, picks a target organogramma version
 * when that type needs one, and uploads one .xlsx file. After a confirmation dialog, it sends a
 * request through the SignalR notifications service to start a server-side import. On
 * initialization it fills the type list, joins a SignalR group and subscribes to progress events.
 * DisposeAsync undoes both, so the two must stay paired. Each progress update is stored in
 * ApografiProgressDto, which feeds the progress component and disables the start button while a
 * run is active. Validation happens when the start button is clicked, and the request itself is
 * built only in the dialog's confirm callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Forms;
using Sotsera.Blazor.Toaster;
using FenraRo.AnthropinoDynamiko.Abstractions.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.Utilities.Apografi
{
    [Microsoft.AspNetCore.Components.LayoutAttribute(typeof(FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.MainLayout))]
    public class InitOrganogrammaFromApografiExcel : Microsoft.AspNetCore.Components.ComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Group name joined in registerToSignalR and left in DisposeAsync. Both calls read this
        /// one constant, so changing it keeps them in step.
        /// </summary>
        private const string PullOrganogrammaApografisExcelGroup = "pub_pull_organogramma_apografis_excel";

        [Inject]
        private IToaster _toaster { get; set; }

        [Inject]
        public NotificationsSignalrService NotificationsSignalrService { get; set; }

        [Inject]
        public IOrganogrammaAppStateService _appStateSrv { get; set; }

        /// <summary>
        /// Supplied by the parent. It is the data for the version combo box and also the list that
        /// OnPullAndCreateOrgFromExcelConfirmed searches, by Trechon or by SelectedVersionId, to
        /// find the version sent in the request.
        /// </summary>
        [Parameter]
        public List<OrganogrammaVersionDto> OrganogrammaVersions { get; set; }

        /// <summary>
        /// Supplies the Id and KodikosApografis copied into the import request.
        /// </summary>
        [Parameter]
        public OrganogrammaDto Organogramma { get; set; }

        /// <summary>
        /// Each pair holds an enum value as Key and its description as Value. The type combo box
        /// shows Value as text and binds Key as the selected value.
        /// </summary>
        public List<Pair<ApografiExcelType, string>> ApografiExcelTypes { get; set; }

        /// <summary>
        /// Null until the user picks a type. While it is null the file input is not rendered and
        /// the start click stops at the first validation check.
        /// </summary>
        public ApografiExcelType? SelectedExcelApografisType { get; set; }

        /// <summary>
        /// Required only for the XlsxApografiPosWithMonadaOrgPosisWithEmployees type. When it stays
        /// null, the confirmed handler falls back to the version marked Trechon.
        /// </summary>
        public int? SelectedVersionId { get; set; }

        /// <summary>
        /// Most recent progress pushed by the notifications service. Null means no progress has
        /// arrived for this component instance, which leaves the start button enabled.
        /// </summary>
        public ApografiProgressDto ApografiProgressDto { get; set; }

        /// <summary>
        /// Holds the whole uploaded file in memory as a byte array, together with the
        /// browser-reported name and MIME type. It is sent as-is inside the request.
        /// </summary>
        public TaldevelByteArrayContentDto ExcelFile { get; set; }

        /// <summary>
        /// Drives the IsOpen parameter of the instructions modal. The info button sets it and the
        /// modal's ModalClosed callback clears it.
        /// </summary>
        public bool IsExcelOdigiesModalOpen { get; set; }

        /// <summary>
        /// Drives the confirmation dialog. It is set only after all validation in
        /// OnPullAndCreateOrgFromExcelClicked passes.
        /// </summary>
        public bool IsConfirmAntlisiModalOpen { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // Builds the type list from the enum's descriptions once, before the first render that
            // shows the combo box.
            ApografiExcelTypes = EnumHelper.GetDescriptionsListEnum<ApografiExcelType>();
            // Awaited during initialization, so the component is already in the group and
            // subscribed before the user can start an import.
            await registerToSignalR();
        }

        /// <summary>
        /// Clears the file and the version whenever the type changes. This stops a file or version
        /// chosen for a previous type from being carried into the next request.
        /// </summary>
        protected void OnExcelApografisTypeChanged()
        {
            ExcelFile = null;
            SelectedVersionId = null;
            StateHasChanged();
        }

        protected async Task OnUploadFilesClicked(InputFileChangeEventArgs e)
        {
            // Accepts at most ten files in one selection. Each pass overwrites ExcelFile, so only
            // the last file processed is kept.
            foreach (var file in e.GetMultipleFiles(10))
            {
                // The size limit comes from the front-end options. Reading a file larger than that
                // limit fails while copying instead of producing a partial buffer.
                Stream stream = file.OpenReadStream(_appStateSrv.FrontEndOptions.MaxAllowedUploadSizeInBytes);
                var memoryStream = new MemoryStream();
                await stream.CopyToAsync(memoryStream);
                // ToArray copies the buffered bytes, so ExcelFile keeps its own array independent
                // of the memory stream.
                byte[] content = memoryStream.ToArray();
                ExcelFile = new TaldevelByteArrayContentDto { FileName = file.Name, MimeType = file.ContentType, FileContent = content };
            }

            // The check uses the MIME type the browser reports, not the file's contents. For
            // example, a file reported as text/csv triggers the warning and is dropped, and the
            // start validation then reports that a file is missing.
            if (ExcelFile.MimeType != "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet")
            {
                _toaster.Warning("Το αρχείο που εισάγετε πρέπει να είναι excel (.xlsx)");
                ExcelFile = null;
            }
        }

        /// <summary>
        /// Checks run in a fixed order: type chosen, then a version when the type needs one, then
        /// an uploaded file with content. The first failure shows an error toast and returns. This
        /// method only opens the confirmation dialog and does not start the import.
        /// </summary>
        protected void OnPullAndCreateOrgFromExcelClicked()
        {
            if (!SelectedExcelApografisType.HasValue)
            {
                _toaster.Error("Η επιλογή τύπου excel είναι απαραίτητη για να προχωρήσετε.");
                return;
            }

            // Only this type targets a user-chosen version, so it is the only case where a missing
            // SelectedVersionId blocks the flow.
            if (SelectedExcelApografisType == ApografiExcelType.XlsxApografiPosWithMonadaOrgPosisWithEmployees)
            {
                if (!SelectedVersionId.HasValue)
                {
                    _toaster.Error("Για τον τύπο excel που επιλέξατε είναι απαραίτητη η επιλογή έκδοσης οργανογράμματος.");
                    return;
                }
            }

            // Also covers the case where the upload handler reset ExcelFile to null after a MIME
            // mismatch.
            if (ExcelFile == null || ExcelFile.FileContent == null)
            {
                _toaster.Error("Πρέπει να μεταφορτώσετε αρχείο.");
                return;
            }

            IsConfirmAntlisiModalOpen = true;
        }

        protected async Task OnPullAndCreateOrgFromExcelConfirmed()
        {
            // Closes the dialog before the awaited call, so it disappears from the next render
            // even while the request is still in flight.
            IsConfirmAntlisiModalOpen = false;

            // Defaults to the version flagged Trechon. An explicit selection overrides it. For
            // example, with SelectedVersionId = 7 the version with Id 7 is sent whichever version
            // is current. With no selection, the current one is sent.
            var version = OrganogrammaVersions.FirstOrDefault(ov => ov.Trechon == true);
            if (SelectedVersionId.HasValue)
            {
                version = OrganogrammaVersions.FirstOrDefault(ov => ov.Id == SelectedVersionId.Value);
            }

            // The request carries both the version id and the full version object. It also carries
            // the selected type, the file bytes and the organogramma's KodikosApografis, all taken
            // from state checked by the click handler.
            var request = new CreateOrgApografisExcelRequestDto
            {
                OrganogrammaId = Organogramma.Id,
                OrganogrammaVersionId = version.Id,
                OrganogrammaVersion = version,
                ExcelType = SelectedExcelApografisType.Value,
                ExcelFile = ExcelFile,
                KodikosApografis = Organogramma.KodikosApografis
            };

            // Only starts the server-side run. Progress and the outcome arrive later as
            // OnPullOrganogrammaApografisExcelProgressed events, handled by
            // OnCreateOrganogrammaApografisProgressed.
            await NotificationsSignalrService.StartPullOrganogrammaApografisExcelAsync(request);
        }

        /// <summary>
        /// Joins the group first, then attaches the handler. DisposeAsync must reverse both steps,
        /// or the service keeps a reference to this component after it is gone.
        /// </summary>
        private async Task registerToSignalR()
        {
            await NotificationsSignalrService.JoinGroupAsync(PullOrganogrammaApografisExcelGroup);
            NotificationsSignalrService.OnPullOrganogrammaApografisExcelProgressed += OnCreateOrganogrammaApografisProgressed;
        }

        /// <summary>
        /// Counterpart to registerToSignalR: leaves the same group and detaches the same handler
        /// instance that was attached there.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            await NotificationsSignalrService.LeaveGroupAsync(PullOrganogrammaApografisExcelGroup);
            NotificationsSignalrService.OnPullOrganogrammaApografisExcelProgressed -= OnCreateOrganogrammaApografisProgressed;
        }

        /// <summary>
        /// Replaces the stored progress with each event's payload and re-renders. The payload
        /// drives the progress component and the enabled state of the start button.
        /// </summary>
        private void OnCreateOrganogrammaApografisProgressed(object sender, ApografiProgressDto e)
        {
            ApografiProgressDto = e;
            StateHasChanged();
        }

        /// <summary>
        /// Sequence numbers are fixed per call site, so conditional blocks keep stable numbers
        /// whether or not they are rendered.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.AddMarkupContent(0, "<p class=\"mb-1\">\r\n    Επιλέξτε τον τύπο excel που θα επισυνάψετε.\r\n</p>\r\n");
            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "class", "d-flex");
            __builder.OpenComponent<Telerik.Blazor.Components.TelerikComboBox<Pair<ApografiExcelType, string>, ApografiExcelType?>>(3);
            __builder.AddAttribute(4, "class", "w-100 mb-2");
            __builder.AddAttribute(5, "Data", ApografiExcelTypes);
            __builder.AddAttribute(6, "TextField", "Value");
            __builder.AddAttribute(7, "ValueField", "Key");
            __builder.AddAttribute(8, "FilterOperator", Telerik.Blazor.StringFilterOperator.Contains);
            __builder.AddAttribute(9, "Placeholder", "Επιλογή...");
            __builder.AddAttribute(10, "AllowCustom", false);
            __builder.AddAttribute(11, "Filterable", true);
            // OnChange runs OnExcelApografisTypeChanged to reset the file and version, while
            // ValueChanged separately writes the new value into SelectedExcelApografisType.
            __builder.AddAttribute(12, "OnChange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<object>(this, OnExcelApografisTypeChanged));
            __builder.AddAttribute(13, "Value", SelectedExcelApografisType);
            __builder.AddAttribute(14, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<ApografiExcelType?>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => SelectedExcelApografisType = __value, SelectedExcelApografisType)));
            __builder.AddAttribute(15, "ValueExpression", RuntimeHelpers.TypeCheck<Expression<Func<ApografiExcelType?>>>(() => SelectedExcelApografisType));
            __builder.CloseComponent();
            __builder.AddMarkupContent(16, "\r\n    ");
            __builder.OpenElement(17, "button");
            __builder.AddAttribute(18, "class", "btn btn-info btn-sm m-0 ml-1 mb-2");
            // The info button only sets the modal flag. The modal rendered further down reads it
            // through IsOpen.
            __builder.AddAttribute(19, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => IsExcelOdigiesModalOpen = true));
            __builder.AddMarkupContent(20, "<i class=\"fas fa-info-circle\"></i>");
            __builder.CloseElement();
            __builder.CloseElement();
            // The version picker appears only for the type that requires a version, which matches
            // the check in OnPullAndCreateOrgFromExcelClicked.
            if (SelectedExcelApografisType == ApografiExcelType.XlsxApografiPosWithMonadaOrgPosisWithEmployees)
            {
                __builder.AddMarkupContent(21, "<p class=\"mb-1\">\r\n        Επιλέξτε μία από τις ακόλουθες διαθέσιμες εκδόσεις που επιθυμείτε να ενημερωθεί με τα δεδομένα του επισυναπτόμενου excel.\r\n    </p>\r\n    ");
                __builder.OpenComponent<Telerik.Blazor.Components.TelerikComboBox<OrganogrammaVersionDto, int?>>(22);
                __builder.AddAttribute(23, "AutoClose", true);
                __builder.AddAttribute(24, "class", "w-100 mb-3");
                __builder.AddAttribute(25, "FilterOperator", Telerik.Blazor.StringFilterOperator.Contains);
                __builder.AddAttribute(26, "Data", OrganogrammaVersions);
                __builder.AddAttribute(27, "TextField", "Perigrafi");
                __builder.AddAttribute(28, "ValueField", "Id");
                __builder.AddAttribute(29, "Placeholder", "Επιλέξτε έκδοση...");
                __builder.AddAttribute(30, "Value", SelectedVersionId);
                __builder.AddAttribute(31, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int?>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => SelectedVersionId = __value, SelectedVersionId)));
                __builder.AddAttribute(32, "ValueExpression", RuntimeHelpers.TypeCheck<Expression<Func<int?>>>(() => SelectedVersionId));
                // Each option shows the version's Perigrafi. A star icon is added after the
                // version whose Trechon is true, the one the confirmed handler uses when none is
                // selected.
                __builder.AddAttribute(33, "ItemTemplate", new Microsoft.AspNetCore.Components.RenderFragment<FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic.OrganogrammaVersionDto>((context) => (__builder2) => {
                    var ov = context;
                    __builder2.OpenElement(34, "div");
                    __builder2.AddContent(35, ov.Perigrafi);
                    if (ov.Trechon == true)
                    {
                        __builder2.AddMarkupContent(36, "<span class=\"mr-1\"><i class=\"fa fa-star text-primary\"></i></span>");
                    }
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
            }

            // The file input and its note render only after a type is chosen, so uploading is
            // impossible before a type exists.
            if (SelectedExcelApografisType.HasValue)
            {
                __builder.OpenElement(37, "div");
                __builder.AddAttribute(38, "class", "position-relative mb-3");
                __builder.OpenComponent<Microsoft.AspNetCore.Components.Forms.InputFile>(39);
                // The file input's OnChange is wired to OnUploadFilesClicked, which buffers the
                // file and checks its MIME type.
                __builder.AddAttribute(40, "OnChange", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Forms.InputFileChangeEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Forms.InputFileChangeEventArgs>(this, OnUploadFilesClicked)));
                __builder.AddAttribute(41, "class", "custom-file-input");
                __builder.AddAttribute(42, "id", "InitOrganogrammaFromApografiExcelInputFile");
                __builder.CloseComponent();
                __builder.AddMarkupContent(43, "\r\n        ");
                __builder.OpenElement(44, "label");
                __builder.AddAttribute(45, "class", "custom-file-label");
                __builder.AddAttribute(46, "for", "InitOrganogrammaFromApografiExcelInputFile");
                // The label shows the name of the kept file, or a placeholder when nothing is
                // stored, including after a MIME rejection or a type change.
                __builder.AddContent(47, ExcelFile != null ? ExcelFile.FileName : "Επιλέξτε Αρχείο");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(48, "<p class=\"mb-3\"><small class=\"text-muted\"><span class=\"text-danger fas fa-exclamation-circle\"></span> Στην ιεραρχία των μονάδων, όπως αυτή αναπαρίσταται στο excel, μπορεί να περιέχονται μονάδες για τις οποίες δεν μπορούμε να αντλήσουμε τον κωδικό απογραφής τους.\r\n            Θα πρέπει να επεξεργαστείτε τις μονάδες αυτές μετά την άντληση και να τους συμπληρώσετε τον αντίστοιχο κωδικό απογραφής.\r\n        </small></p>");
            }
            __builder.OpenElement(49, "button");
            __builder.AddAttribute(50, "class", "btn btn-primary mb-0");
            __builder.AddAttribute(51, "type", "button");
            // Disabled only while a run is in progress. For example, Finished = false and
            // HasStoppingError = false disables the button. Once Finished or HasStoppingError
            // becomes true, or before any progress exists, it is enabled.
            __builder.AddAttribute(52, "disabled", ApografiProgressDto != null && !ApografiProgressDto.Finished && !ApografiProgressDto.HasStoppingError);
            // The click goes to validation, which can only open the confirmation dialog. The
            // import starts from the dialog's OnConfirm.
            __builder.AddAttribute(53, "onclick", new System.Action(() => OnPullAndCreateOrgFromExcelClicked()));
            __builder.AddMarkupContent(54, "<i class=\"fas fa-download\"></i> Άντληση και Ενημέρωση\r\n");
            __builder.CloseElement();
            __builder.AddMarkupContent(55, "\r\n\r\n");
            // Receives the latest progress DTO on each render triggered by the progress handler.
            __builder.OpenComponent<ApografiProgress>(56);
            __builder.AddAttribute(57, "Dto", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel.ApografiProgressDto>(ApografiProgressDto));
            __builder.CloseComponent();
            __builder.AddMarkupContent(58, "\r\n\r\n");
            // Instructions modal. Its visibility is bound to IsExcelOdigiesModalOpen, and the
            // ModalClosed callback resets the flag so the info button can open it again.
            __builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls.Modal>(59);
            __builder.AddAttribute(60, "WindowSize", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("md"));
            __builder.AddAttribute(61, "Title", "Πλατφόρμα Απογραφής - Βήματα εξαγωγής κατάλληλου excel");
            __builder.AddAttribute(62, "IsOpen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(IsExcelOdigiesModalOpen));
            __builder.AddAttribute(63, "ModalClosed", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Boolean>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, (_) => IsExcelOdigiesModalOpen = false)));
            __builder.AddAttribute(64, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddMarkupContent(65, "<div class=\"card my-0\"><div class=\"card-body\"><div class=\"mb-2\"><b>Excel με θέσεις χωρίς εργαζομένους από συγκεκριμένη έκδοση οργανογράμματος:</b>\r\n                <ol><li>Μεταβαίνουμε στο ακόλουθο σύνδεσμο https://hr.apografi.gov.gr/organizations/browse?0</li>\r\n                    <li>Στην φόρμα αναζήτησης αναζητούμε τον Φορέα που επιθυμούμε</li>\r\n                    <li>Στην λίστα αποτελεσμάτων, στην γραμμή που αφορά τον Φορέα μας πατάμε το κουμπί <b>\'Οργανόγραμμα\'</b></li>\r\n                    <li>Στην σελίδα που μεταφερόμαστε πατάμε το κουμπί <b>\'Προβολή Θέσεων\'</b></li>\r\n                    <li>Πατάμε <b>\'Eξαγωγή σε excel\'</b></li></ol></div>\r\n            <div><b>Excel με θέσεις χωρίς εργαζομένους από την τελευταία επικαιροποιημένη έκδοση οργανογράμματος:</b>\r\n                <p class=\"text-danger\">\r\n                    Για να έχουμε πρόσβαση στο συγκεκριμένο excel θα πρέπει να συνδεθούμε στην <a href=\"https://hr.apografi.gov.gr/login\">πλατφόρμα απογραφής</a> με\r\n                    κάποιο χρήστη που έχει δικαιώματα στην επεξεργασία του οργανογράμματος.\r\n                </p>\r\n                <ol><li>Συνδεόμαστε στην πλατφόρμα απογραφής</li>\r\n                    <li>Από τους διαθέσιμους ρόλους επιλέγουμε <b>\'Διαχειριστής Οργανογράμματος Φορέα\'</b></li>\r\n                    <li>Κάνουμε κλικ στην επιλογή <b>\'Διαχείριση Οργανογράμματος\'</b></li>\r\n                    <li>Κάνουμε κλικ στην επιλογή <b>\'Τροποποιήσεις Φορέων\'</b></li>\r\n                    <li>Από τις διαθέσιμες τροποποιήσεις (δηλαδή εκδόσεις οργανογράμματος) επιλέγουμε αυτή που επιθυμούμε κάνοντας κλικ στο κουμπί \'Οργανόγραμμα\'</li>\r\n                    <li>Στην σελίδα που μεταφερόμαστε πατάμε το κουμπί <b>\'Προβολή Θέσεων\'</b></li>\r\n                    <li>Πατάμε <b>\'Eξαγωγή σε excel\'</b></li></ol></div>\r\n            <div><b>Excel με θέσεις και εργαζομένους από την τελευταία επικαιροποιημένη έκδοση οργανογράμματος:</b>\r\n                <p class=\"text-danger\">\r\n                    Για να έχουμε πρόσβαση στο συγκεκριμένο excel θα πρέπει να συνδεθούμε στην <a href=\"https://hr.apografi.gov.gr/login\">πλατφόρμα απογραφής</a> με\r\n                    κάποιο χρήστη που έχει δικαιώματα στην επεξεργασία του οργανογράμματος.\r\n                </p>\r\n                <ol><li>Συνδεόμαστε στην πλατφόρμα απογραφής</li>\r\n                    <li>Από τους διαθέσιμους ρόλους επιλέγουμε <b>\'Διαχειριστής Οργανογράμματος Φορέα\'</b></li>\r\n                    <li>Κάνουμε κλικ στην επιλογή <b>\'Διαχείριση Κατάστασης Θέσεων\'</b></li>\r\n                    <li>Στην σελίδα που μεταφερόμαστε πατάμε το κουμπί <b>\'Eξαγωγή σε excel\'</b></li></ol></div></div></div>");
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(66, "\r\n\r\n");
            // Confirmation step between validation and import. OnConfirm runs
            // OnPullAndCreateOrgFromExcelConfirmed, and OnCancel only closes the dialog, leaving
            // the chosen type, version and file in place.
            __builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls.ConfirmationDialog>(67);
            __builder.AddAttribute(68, "Visible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(IsConfirmAntlisiModalOpen));
            __builder.AddAttribute(69, "OnConfirm", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, OnPullAndCreateOrgFromExcelConfirmed)));
            __builder.AddAttribute(70, "OnCancel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => IsConfirmAntlisiModalOpen = false)));
            __builder.AddAttribute(71, "NotificationType", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<FenraRo.AnthropinoDynamiko.DataModel.NotificationType>(FenraRo.AnthropinoDynamiko.DataModel.NotificationType.Warn));
            __builder.AddAttribute(72, "ConfirmText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("Με θα ενημερωθούν τα δεδομένα της επιλεγμένης έκδοσης του οργανογράμματος. Είστε σίγουροι ότι θέλετε να προχωρήσετε;"));
            __builder.AddAttribute(73, "ConfirmTitle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("Πλατφόρμα Απογραφής - Άντληση και ενημέρωση έκδοσης οργανογράμματος"));
            __builder.CloseComponent();
        }
    }
}
