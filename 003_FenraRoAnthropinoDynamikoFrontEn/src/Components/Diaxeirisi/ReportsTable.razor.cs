/*
 * Renders a table of report definitions, one heading row for each run of rows that share a domain
 * type. Each report gets its ID, file name, description, original flag, display order, preview
 * type and per-row actions. Optional columns are a default checkbox and header/footer combo boxes.
 * Header/footer changes, default selection and file download go through ReportsHttpService
 * directly. Deletion and custom-report creation are handed to the parent through callbacks.
 * Setting ReportForFileUpload opens an upload modal, and HandleFileUpload clears it again after
 * sending the file.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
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

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
    /// <summary>
    /// Builds its markup in code through BuildRenderTree; the sequence numbers there are fixed per
    /// code position, so Blazor's diff matches the same element across renders and across loop
    /// iterations.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    public class ReportsTable : ComponentBase
    {
        /// <summary>
        /// Rows are rendered in list order, and a domain-type heading row is emitted whenever the
        /// type name changes from the previous row.
        /// </summary>
        [Parameter]
        public List<ReportDto> DataSource { get; set; }

        /// <summary>
        /// Adds the header and footer columns with their combo boxes, and the header cell for the
        /// default column.
        /// </summary>
        [Parameter]
        public bool HasHeaderFooterTemplates { get; set; }

        /// <summary>
        /// Options for the header combo box; the default checkbox cell is rendered only when both
        /// this and FooterReportsList are non-null.
        /// </summary>
        [Parameter]
        public List<ReportDto> HeaderReportsList { get; set; }
        [Parameter]
        public List<ReportDto> FooterReportsList { get; set; }

        /// <summary>
        /// Receives only the report ID; the parent performs the actual deletion.
        /// </summary>
        [Parameter]
        public EventCallback<int> OnReportForDeleteSelected { get; set; }

        [Parameter]
        public EventCallback<ReportDto> OnReportForCreateCustomSelected { get; set; }

        /// <summary>
        /// Receives the list the server returns after a new default is set, so the parent can
        /// refresh the rows whose flag changed.
        /// </summary>
        [Parameter]
        public EventCallback<List<ReportDto>> OnReportIsProepilegmenoSet { get; set; }

        [Parameter]
        public EventCallback OnCustomMrtReportUploaded { get; set; }

        [Inject]
        private ReportsHttpService _reportsHttpService { get; set; }

        [Inject]
        public PairsProsopikoHttpService PairsHttpService { get; set; }

        [Inject]
        private IToaster _toaster { get; set; }

        /// <summary>
        /// Supplies FrontEndOptions.MaxAllowedUploadSizeInBytes, the size limit for uploaded report
        /// files.
        /// </summary>
        [Inject]
        public IProsopikoAppStateService _appStateSrv { get; set; }

        #region Properties
        public ReportDto ReportToCreate { get; set; }
        /// <summary>
        /// Non-null opens the upload modal; the row's upload button sets it to that row's report,
        /// and closing the modal or finishing an upload sets it back to null.
        /// </summary>
        public ReportDto ReportForFileUpload { get; set; }
        #endregion

        #region methods
        /// <summary>
        /// Finds the first original report whose domain type name matches and returns its
        /// description; it returns null when no original exists, so the heading row is then empty.
        /// DataSource must be non-null.
        /// </summary>
        public string GetOriginalFilePerigrafi(string reportType)
        {
            return DataSource.FirstOrDefault(r => r.Original && r.ReportDomainType.Name == reportType)?.Perigrafi;
        }
        /// <summary>
        /// Hands the chosen original report to the parent, which creates the custom copy.
        /// </summary>
        public void OnCreateReportClicked(ReportDto report)
        {
            this.OnReportForCreateCustomSelected.InvokeAsync(report);
        }
        
        /// <summary>
        /// Sets the new header ID on the row first and re-renders, so the combo box shows the
        /// choice at once. It then overwrites that ID with the value the server returns. For
        /// example, picking 5 shows 5 immediately, then shows whatever SetHeaderForReport answers.
        /// </summary>
        public async Task OnHeaderChanged(ReportDto report, int? id)
        {
            report.HeaderReportId = id;
            StateHasChanged();
            report.HeaderReportId = await _reportsHttpService.SetHeaderForReport(report.Id, id);
        }
        /// <summary>
        /// Same two-step update as OnHeaderChanged, for the footer ID through SetFooterForReport.
        /// </summary>
        public async Task OnFooterChanged(ReportDto report, int? id)
        {
            report.FooterReportId = id;
            StateHasChanged();
            report.FooterReportId = await _reportsHttpService.SetFooterForReport(report.Id, id);
        }

        /// <summary>
        /// A default report cannot be deleted: a warning toast is shown and no callback is raised.
        /// </summary>
        public async Task OnDeleteReportClicked(ReportDto report)
        {
            if (report.Proepilegmeno)
            {
                _toaster.Warning("Το εκτυπωτικό δε μπορεί να διαγραφεί επειδή είναι Προεπιλεγμένο", "Μη Επιτρεπτή Ενέργεια");

                return;
            }

            // Reports of the leave-request domain type also feed cached print lists in
            // PairsHttpService, so that cache is cleared before the parent deletes the report.
            if (report.ReportDomainType == ProsopikoReportDomainTypes.AitisiAdeias)
            {
                this.PairsHttpService.ClearCachedEktyposeisAitisisAdeias();
            }

            await this.OnReportForDeleteSelected.InvokeAsync(report.Id);
        }

        public async Task OnDownloadReportFileClicked(int reportId)
        {
            await _reportsHttpService.DownloadFile(reportId);
        }

        /// <summary>
        /// The server sets this report as the default for its domain type name and returns the
        /// affected reports, which are passed straight to the parent.
        /// </summary>
        public async Task OnPropepilegmenoChanged(ReportDto report)
        {
            var prepilegmmenoReports = await _reportsHttpService.SetProepilegmenoReportId(report.ReportDomainType.Name, report.Id);

            await OnReportIsProepilegmenoSet.InvokeAsync(prepilegmmenoReports);
        }
        #endregion

        /// <summary>
        /// Runs as soon as a file is picked in the modal's InputFile. The file stream is opened
        /// with the configured size limit, and a larger file makes OpenReadStream throw before
        /// anything is sent.
        /// </summary>
        private async Task HandleFileUpload(InputFileChangeEventArgs e)
        {
            TaldevelStreamContent content = new TaldevelStreamContent
            {
                FileName = e.File.Name,
                StreamContent = new StreamContent(e.File.OpenReadStream(maxAllowedSize: this._appStateSrv.FrontEndOptions.MaxAllowedUploadSizeInBytes))
            };

            // Sends only the ID and the file name, which the modal's text box may have edited,
            // instead of the whole row object.
            var report = new ReportDto
            {
                Id = this.ReportForFileUpload.Id,
                OnomaEktypotikou = ReportForFileUpload.OnomaEktypotikou
            };
            // Clears the same leave-request print cache as deletion, because the uploaded file
            // replaces that report's content.
            if (ReportForFileUpload.ReportDomainType == ProsopikoReportDomainTypes.AitisiAdeias)
            {
                this.PairsHttpService.ClearCachedEktyposeisAitisisAdeias();
            }
            ReportForFileUpload = await _reportsHttpService.UploadFile(report, content);
            // Nulling the property closes the modal on the next render, before the parent is told
            // to reload.
            ReportForFileUpload = null;
            await this.OnCustomMrtReportUploaded.InvokeAsync();
        }

        #region rendering
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "table");
            builder.AddAttribute(1, "class", "table table-striped table-bordered table-hover");

            builder.OpenElement(2, "thead");
            builder.OpenElement(3, "tr");
            // Static header cells use raw markup; the conditional cells keep their own sequence
            // numbers, so hidden columns do not shift the numbering of the rest.
            builder.AddMarkupContent(4, "<th>#</th>");
            builder.AddMarkupContent(5, "<th>Αρχείο Εκτυπωτικού</th>");
            builder.AddMarkupContent(6, "<th>Περιγραφή</th>");
            builder.AddMarkupContent(7, "<th>Πρωτότυπο</th>");
            if (HasHeaderFooterTemplates)
            {
                builder.AddMarkupContent(8, "<th>Προεπιλεγμένο</th>");
            }
            builder.AddMarkupContent(9, "<th>Σειρά εμφάνισης</th>");
            builder.AddMarkupContent(10, "<th>Τύπος Εκτύπωσης</th>");
            if (HasHeaderFooterTemplates)
            {
                builder.AddMarkupContent(11, "<th style=\"width: 20%;\">Επικεφαλίδα</th>");
                builder.AddMarkupContent(12, "<th style=\"width: 20%;\">Υποσέλιδο</th>");
            }
            builder.AddMarkupContent(13, "<th></th>");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(15, "tbody");
            // A null or empty DataSource falls through to the single "no reports" row below.
            if (DataSource != null && DataSource.Any())
            {
                for (int i = 0; i < DataSource.Count; i++)
                {
                    // The variable is declared inside the loop, so each row's event lambdas
                    // capture their own report rather than the last one.
                    var report = DataSource[i];

                    // A heading row is emitted for the first row and at every change of domain
                    // type name. Grouping therefore depends on DataSource keeping each type's
                    // reports adjacent; a type that appears in two separate runs gets two
                    // headings.
                    if (i == 0 || report.ReportDomainType.Name != DataSource[i - 1].ReportDomainType.Name)
                    {
                        builder.OpenElement(16, "tr");
                        builder.OpenElement(17, "th");
                        builder.AddAttribute(18, "colspan", "10");
                        builder.AddAttribute(19, "class", "text-center text-uppercase");
                        builder.AddAttribute(20, "style", "background-color: #d4ebf2;");
                        builder.AddContent(21, GetOriginalFilePerigrafi(report.ReportDomainType.Name));
                        builder.CloseElement();
                        builder.CloseElement();
                    }

                    builder.OpenElement(22, "tr");

                    builder.OpenElement(23, "td");
                    builder.AddContent(24, report.Id);
                    builder.CloseElement();

                    builder.OpenElement(26, "td");
                    builder.AddContent(27, report.OnomaEktypotikou);
                    builder.CloseElement();

                    builder.OpenElement(29, "td");
                    builder.AddContent(30, report.Perigrafi);
                    builder.CloseElement();

                    builder.OpenElement(32, "td");
                    builder.AddAttribute(33, "class", "text-center");
                    if (report.Original)
                    {
                        builder.AddMarkupContent(34, "<i class=\"far fa-check-circle text-success\"></i>");
                    }
                    builder.CloseElement();

                    // This cell depends on both lists being non-null rather than on
                    // HasHeaderFooterTemplates, which controls the matching header cell.
                    if (HeaderReportsList != null && FooterReportsList != null)
                    {
                        builder.OpenElement(35, "td");
                        builder.AddAttribute(36, "class", "text-center");
                        builder.OpenComponent<TelerikCheckBox<bool>>(37);
                        // The current default is shown checked and disabled, so it cannot be unset
                        // directly; the default changes only by checking another report of the
                        // same type.
                        builder.AddAttribute(38, "Enabled", !report.Proepilegmeno);
                        builder.AddAttribute(39, "OnChange", EventCallback.Factory.Create<object>(this, async () => await OnPropepilegmenoChanged(report)));
                        builder.AddAttribute(40, "Value", report.Proepilegmeno);
                        builder.CloseComponent();
                        builder.CloseElement();
                    }

                    builder.OpenElement(41, "td");
                    builder.AddContent(42, report.SeiraEmfanisis);
                    builder.CloseElement();

                    builder.OpenElement(44, "td");
                    // Any preview type other than the two known ones shows a "not defined" label.
                    if (report.ReportPreviewType == ReportPreviewType.StimulsoftPreviewer)
                    {
                        builder.AddMarkupContent(45, "<span>Stimulsoft Viewer</span>");
                    }
                    else if (report.ReportPreviewType == ReportPreviewType.PdfFile)
                    {
                        builder.AddMarkupContent(46, "<span> PDF </span>");
                    }
                    else
                    {
                        builder.AddMarkupContent(47, "<span>Δεν έχει οριστεί</span>");
                    }
                    builder.CloseElement();

                    if (HasHeaderFooterTemplates)
                    {
                        builder.OpenElement(48, "td");
                        // The value is passed one way with a ValueChanged handler instead of
                        // two-way binding, so OnHeaderChanged can call the server and then apply
                        // its returned ID. Clearing the box sends null.
                        builder.OpenComponent<TelerikComboBox<ReportDto, int?>>(49);
                        builder.AddAttribute(50, "Class", "w-100");
                        builder.AddAttribute(51, "FilterOperator", StringFilterOperator.Contains);
                        builder.AddAttribute(52, "Filterable", true);
                        builder.AddAttribute(53, "ShowClearButton", true);
                        builder.AddAttribute(54, "Data", HeaderReportsList);
                        builder.AddAttribute(55, "Placeholder", "Επιλογή...");
                        builder.AddAttribute(56, "ValueField", "Id");
                        builder.AddAttribute(57, "Value", report.HeaderReportId);
                        builder.AddAttribute(58, "ValueChanged", EventCallback.Factory.Create<int?>(this, async (int? id) => await OnHeaderChanged(report, id)));
                        builder.AddAttribute(59, "TextField", "Perigrafi");
                        builder.AddAttribute(60, "ItemHeight", 35m);
                        // Widens the dropdown popup beyond the narrow table cell so long
                        // descriptions stay readable.
                        builder.AddAttribute(61, "ComboBoxSettings", (RenderFragment)(settings =>
                        {
                            settings.OpenComponent<ComboBoxPopupSettings>(62);
                            settings.AddAttribute(63, "MinWidth", "350px");
                            settings.CloseComponent();
                        }));
                        builder.CloseComponent();
                        builder.CloseElement();

                        builder.OpenElement(65, "td");
                        // Same pattern as the header combo box, with FooterReportsList as the data
                        // and OnFooterChanged as the handler.
                        builder.OpenComponent<TelerikComboBox<ReportDto, int?>>(66);
                        builder.AddAttribute(67, "Class", "w-100");
                        builder.AddAttribute(68, "FilterOperator", StringFilterOperator.Contains);
                        builder.AddAttribute(69, "Filterable", true);
                        builder.AddAttribute(70, "ShowClearButton", true);
                        builder.AddAttribute(71, "Data", FooterReportsList);
                        builder.AddAttribute(72, "Placeholder", "Επιλογή...");
                        builder.AddAttribute(73, "ValueField", "Id");
                        builder.AddAttribute(74, "Value", report.FooterReportId);
                        builder.AddAttribute(75, "ValueChanged", EventCallback.Factory.Create<int?>(this, async (int? id) => await OnFooterChanged(report, id)));
                        builder.AddAttribute(76, "TextField", "Perigrafi");
                        builder.AddAttribute(77, "ItemHeight", 35m);
                        builder.AddAttribute(78, "ComboBoxSettings", (RenderFragment)(settings =>
                        {
                            settings.OpenComponent<ComboBoxPopupSettings>(79);
                            settings.AddAttribute(80, "MinWidth", "350px");
                            settings.CloseComponent();
                        }));
                        builder.CloseComponent();
                        builder.CloseElement();
                    }

                    builder.OpenElement(81, "td");
                    // Custom rows get edit (opens the designer in a new tab), delete, download and
                    // upload buttons. Original rows only offer creating a custom copy.
                    if (!report.Original)
                    {
                        builder.OpenElement(82, "a");
                        builder.AddAttribute(83, "class", "btn btn-raised btn-info mb-0");
                        builder.AddAttribute(84, "href", $"/DesignReports/ReportEdit/{report.Id}");
                        builder.AddAttribute(85, "target", "_blank");
                        builder.AddMarkupContent(86, "<span class=\"fa fa-edit\"></span>");
                        builder.CloseElement();

                        builder.OpenElement(88, "button");
                        builder.AddAttribute(89, "class", "btn btn-raised btn-danger mb-0");
                        builder.AddAttribute(90, "type", "button");
                        builder.AddAttribute(91, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnDeleteReportClicked(report)));
                        builder.AddMarkupContent(92, "<span class=\"fa fa-trash\"></span>");
                        builder.CloseElement();

                        builder.OpenElement(94, "button");
                        builder.AddAttribute(95, "class", "btn btn-outline-secondary mb-0");
                        builder.AddAttribute(96, "type", "button");
                        builder.AddAttribute(97, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnDownloadReportFileClicked(report.Id)));
                        builder.AddMarkupContent(98, "<i class=\"fas fa-download\"></i>");
                        builder.CloseElement();

                        builder.OpenElement(100, "button");
                        builder.AddAttribute(101, "class", "btn btn-outline-secondary mb-0");
                        builder.AddAttribute(102, "type", "button");
                        // Only sets ReportForFileUpload; the re-render that follows the event
                        // opens the modal for this row.
                        builder.AddAttribute(103, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { ReportForFileUpload = report; }));
                        builder.AddMarkupContent(104, "<i class=\"fas fa-upload\"></i>");
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenElement(105, "button");
                        builder.AddAttribute(106, "class", "btn btn-primary mb-0");
                        builder.AddAttribute(107, "type", "button");
                        builder.AddAttribute(108, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { OnCreateReportClicked(report); }));
                        builder.AddMarkupContent(109, "<span class=\"fa ft-check\"></span> Δημιουργία Custom");
                        builder.CloseElement();
                    }
                    builder.CloseElement();

                    builder.CloseElement();
                }
            }
            else
            {
                builder.OpenElement(110, "tr");
                builder.OpenElement(111, "td");
                // The empty-state cell spans a fixed count chosen by HasHeaderFooterTemplates.
                builder.AddAttribute(112, "colspan", HasHeaderFooterTemplates ? "8" : "6");
                builder.AddMarkupContent(113, "<span class=\"text-warning\"><i class=\"fas fa-exclamation-circle\"></i> Δεν υπάρχουν Εκτυπωτικά</span>");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();

            // The modal sits outside the table and stays in the render tree; its visibility
            // follows ReportForFileUpload.
            builder.OpenComponent<Modal>(115);
            builder.AddAttribute(116, "WindowSize", "md");
            builder.AddAttribute(117, "Title", "Ανέβασμα Custom Αρχείου Εκτυπώτικού");
            builder.AddAttribute(118, "IsOpen", ReportForFileUpload != null);
            // Closing the modal without uploading just drops the pending report.
            builder.AddAttribute(119, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { ReportForFileUpload = null; }));
            builder.AddAttribute(120, "ChildContent", (RenderFragment)(content =>
            {
                // The content reads members of ReportForFileUpload, so nothing is rendered while
                // it is null.
                if (ReportForFileUpload != null)
                {
                    content.OpenElement(121, "div");
                    content.AddAttribute(122, "class", "row");

                    content.OpenElement(123, "div");
                    content.AddAttribute(124, "class", "form-group col-md-12");
                    content.AddMarkupContent(125, "<label>Όνομα Εκτυπωτικού</label>");
                    content.OpenComponent<TelerikTextBox>(126);
                    content.AddAttribute(127, "Class", "w-100");
                    content.AddAttribute(128, "Value", ReportForFileUpload.OnomaEktypotikou);
                    // Edits go straight into the row object from DataSource, so the new name also
                    // shows in the table before any upload.
                    content.AddAttribute(129, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => { ReportForFileUpload.OnomaEktypotikou = value; }));
                    // Supplies the expression that two-way binding would otherwise generate, since
                    // Value and ValueChanged are wired by hand.
                    content.AddAttribute(130, "ValueExpression", (Expression<Func<string>>)(() => ReportForFileUpload.OnomaEktypotikou));
                    content.CloseComponent();
                    content.CloseElement();

                    content.OpenElement(132, "div");
                    content.AddAttribute(133, "class", "form-group col-md-12");
                    content.AddMarkupContent(134, "<label>Αρχείο</label>");
                    content.OpenComponent<InputFile>(135);
                    // Choosing a file starts the upload immediately; there is no separate submit
                    // button.
                    content.AddAttribute(136, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, async (InputFileChangeEventArgs e) => await HandleFileUpload(e)));
                    content.CloseComponent();
                    content.CloseElement();

                    content.CloseElement();
                }
            }));
            builder.CloseComponent();
        }
        #endregion
    }
}
