/*
 * Shows an admin page that loads every report from the reports HTTP service and splits them into
 * tabs for header templates, footer templates, and Prosopiko and Misthodosia reports. LoadReports
 * fetches the full list and then calls _BuildReportsCollections, which fills all the tab lists
 * from AllReports. Clicks in the child ReportsTable components set ReportToCreate or IdToDelete,
 * and those two fields decide whether the create modal or the delete confirmation is shown.
 * Closing either dialog resets its field to null, and a confirmed delete or an uploaded custom
 * report triggers a full reload.
 */
using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
    /// <summary>
    /// Only users in the Diacheiristis role can reach this page at the /diaxeirisi/reports route,
    /// and it is rendered inside the LayoutChooser layout.
    /// </summary>
    [Authorize(Roles = "Diacheiristis")]
    [Layout(typeof(LayoutChooser))]
    [Route("/diaxeirisi/reports")]
    public class ReportsList : ComponentBase
    {
        [Inject] private ReportsHttpService _reportsHttpService { get; set; } = null!;
        public bool IsLoading { get; set; }
        /// <summary>
        /// Holds the Id of the report waiting for delete confirmation; the confirmation dialog is
        /// visible exactly while this has a value.
        /// </summary>
        public int? IdToDelete { get; set; }
        /// <summary>
        /// Holds the report chosen as the base for a new custom report; a non-null value opens the
        /// create modal.
        /// </summary>
        public ReportDto? ReportToCreate { get; set; }
        /// <summary>
        /// After _BuildReportsCollections runs, this list no longer holds header or footer
        /// templates, only the reports that feed the Prosopiko and Misthodosia tabs.
        /// </summary>
        public List<ReportDto> AllReports { get; set; }

        public List<ReportDto> ReportsProsopiko { get; set; }
        public List<ReportDto> ReportsMisthodosia { get; set; }

        public List<ReportDto> HeaderReportsList { get; set; }
        public List<ReportDto> FooterReportsList { get; set; }

        /// <summary>
        /// Bound two-way to the tab strip, so the selected tab is kept across re-renders of this
        /// component.
        /// </summary>
        public int ReportsActiveTab { get; set; }

        protected override async Task OnInitializedAsync()
        {
            await LoadReports();
        }
        /// <summary>
        /// Turns on the loader around the server-side sync and turns it off afterward; the tab
        /// lists are not refetched here, so the reload button is what brings in any changes.
        /// </summary>
        protected async Task SyncReports()
        {
            IsLoading = true;
             await _reportsHttpService.SyncReports();
            IsLoading = false;
        }

        /// <summary>
        /// IsLoading stays true while the fetch runs, which hides the tab strip so no tab renders
        /// half-built lists.
        /// </summary>
        protected async Task LoadReports()
        {
            IsLoading = true;
            AllReports = await _reportsHttpService.GetAllReports();
            _BuildReportsCollections();
            IsLoading = false;
        }

        /// <summary>
        /// A null argument leaves the current lists as they are, but the modal is closed either way
        /// by clearing ReportToCreate.
        /// </summary>
        public void OnReportCreated(List<ReportDto> reports)
        {
            if (reports != null)
            {
                // A fresh full list has to be assigned before rebuilding, because
                // _BuildReportsCollections strips headers and footers out of AllReports.
                AllReports = reports;
                _BuildReportsCollections();
            }
            ReportToCreate = null;
        }
        public void OnReportSelectedForDelete(int reportId)
        {
            IdToDelete = reportId;   
        }

        public void OnReportSelectedForCreateCustom(ReportDto report)
        {
            ReportToCreate = report;   
        }

        /// <summary>
        /// Copies the Proepilegmeno flag from each returned report onto the entry in AllReports
        /// with the same Id. Only the Prosopiko and Misthodosia tabs wire this callback, and header
        /// and footer templates are not in AllReports.
        /// </summary>
        public void OnReportSetProepilegmenoCompleted(List<ReportDto> allReportsOfType)
        {
            foreach (var report in allReportsOfType)
            {
                var existingReportToBuild = AllReports.FirstOrDefault(r => r.Id == report.Id);
                existingReportToBuild.Proepilegmeno = report.Proepilegmeno;
            }
        }

        /// <summary>
        /// Deletes the report on the server, clears IdToDelete so the dialog hides, and then
        /// reloads so every tab reflects the deletion.
        /// </summary>
        public async Task OnDeleteReportConfirmed()
        {
            await _reportsHttpService.DeleteReportById((int)IdToDelete!);
            IdToDelete        = null;
            await LoadReports();
        }

        /// <summary>
        /// Splits the reports by domain type name and front-end app. For example, Ids 1 (header), 2
        /// (footer), 3 (Prosopiko) and 4 (Misthodosia) give Header [1], Footer [2], AllReports
        /// [3,4], Prosopiko [3] and Misthodosia [4]. A report for any other app lands in no tab. If
        /// this ran twice on the same list, the header and footer lists would come out empty, since
        /// those items were already removed. A null AllReports leaves every list null.
        /// </summary>
        private void _BuildReportsCollections()
        {
            HeaderReportsList = AllReports?.Where(r => r.ReportDomainType.Name == ProsopikoReportDomainTypes.TaldevelHeaderTemplate.Name).ToList();
            FooterReportsList = AllReports?.Where(r => r.ReportDomainType.Name == ProsopikoReportDomainTypes.TaldevelFooterTemplate.Name).ToList();
            // Headers and footers are removed by Id, so they never appear in the Prosopiko or
            // Misthodosia tabs.
            AllReports = AllReports?.Where(r=>!HeaderReportsList.Any(hr=>hr.Id == r.Id))
                .Where(r=>!FooterReportsList.Any(fr=>fr.Id == r.Id)).ToList();
            ReportsProsopiko = AllReports?.Where(r=>r.ReportDomainType.FrontEndApp == HrApp.Prosopiko).ToList();
            ReportsMisthodosia = AllReports?.Where(r=>r.ReportDomainType.FrontEndApp == HrApp.Misthodosia).ToList();
        }

        /// <summary>
        /// Sequence numbers are fixed constants for each source position, which lets Blazor's
        /// diffing match the same elements across renders; changing the structure means keeping
        /// these numbers unique and stable.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Εκτυπωτικά")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");

            builder.OpenElement(4, "section");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card");

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "card-header gradient-header py-1 d-flex flex-row");
            builder.AddMarkupContent(9, "<h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-print\"></i>\r\n                Λίστα Εκτυπώσεων\r\n            </h4>\r\n            ");

            builder.OpenElement(10, "button");
            builder.AddAttribute(11, "type", "button");
            builder.AddAttribute(12, "class", "btn btn-outline-light btn-sm my-auto");
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(SyncReports)));
            builder.AddMarkupContent(14, "\r\n                Ενημέρωση Εκτυπωτικών\r\n            ");
            builder.CloseElement();
            builder.AddMarkupContent(15, "\r\n            ");

            builder.OpenElement(16, "button");
            builder.AddAttribute(17, "type", "button");
            builder.AddAttribute(18, "class", "btn btn-outline-light btn-sm my-auto");
            builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(LoadReports)));
            builder.AddMarkupContent(20, "\r\n                Επαναφόρτωση Εκτυπωτικών\r\n            ");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(21, "\r\n\r\n        ");

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "card-body");

            // The loader always renders and shows or hides itself from IsLoading; the tab content
            // below renders only when loading has finished.
            builder.OpenComponent<EgLoader>(24);
            builder.AddAttribute(25, "IsLoading", IsLoading);
            builder.CloseComponent();

            if (!IsLoading)
            {
                builder.OpenComponent<TelerikTabStrip>(26);
                builder.AddAttribute(27, "ActiveTabIndex", ReportsActiveTab);
                builder.AddAttribute(28, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, new Action<int>(value => ReportsActiveTab = value)));
                builder.AddAttribute(29, "ChildContent", (RenderFragment)(tabs =>
                {
                    tabs.OpenComponent<TabStripTab>(30);
                    tabs.AddAttribute(31, "Title", "Εκτυπωτικά Προσωπικού");
                    tabs.AddAttribute(32, "ChildContent", (RenderFragment)(tab =>
                    {
                        tab.OpenComponent<ReportsTable>(33);
                        tab.AddAttribute(34, "DataSource", ReportsProsopiko);
                        // The content tabs get the header and footer lists so their tables can
                        // offer template choices; the header and footer tabs below do not pass
                        // these.
                        tab.AddAttribute(35, "HasHeaderFooterTemplates", true);
                        tab.AddAttribute(36, "HeaderReportsList", HeaderReportsList);
                        tab.AddAttribute(37, "FooterReportsList", FooterReportsList);
                        tab.AddAttribute(38, "OnReportForCreateCustomSelected", EventCallback.Factory.Create<ReportDto>(this, new Action<ReportDto>(OnReportSelectedForCreateCustom)));
                        tab.AddAttribute(39, "OnReportForDeleteSelected", EventCallback.Factory.Create<int>(this, new Action<int>(OnReportSelectedForDelete)));
                        tab.AddAttribute(40, "OnReportIsProepilegmenoSet", EventCallback.Factory.Create<List<ReportDto>>(this, new Action<List<ReportDto>>(OnReportSetProepilegmenoCompleted)));
                        // A custom report upload reloads everything from the server instead of
                        // patching the local lists.
                        tab.AddAttribute(41, "OnCustomMrtReportUploaded", EventCallback.Factory.Create(this, new Func<Task>(LoadReports)));
                        tab.CloseComponent();
                    }));
                    tabs.CloseComponent();

                    // The Misthodosia tab is left out when its list is null or empty.
                    if (ReportsMisthodosia?.Count > 0)
                    {
                        tabs.OpenComponent<TabStripTab>(42);
                        tabs.AddAttribute(43, "Title", "Εκτυπωτικά Μισθοδοσίας");
                        tabs.AddAttribute(44, "ChildContent", (RenderFragment)(tab =>
                        {
                            tab.OpenComponent<ReportsTable>(45);
                            tab.AddAttribute(46, "DataSource", ReportsMisthodosia);
                            tab.AddAttribute(47, "HasHeaderFooterTemplates", true);
                            tab.AddAttribute(48, "HeaderReportsList", HeaderReportsList);
                            tab.AddAttribute(49, "FooterReportsList", FooterReportsList);
                            tab.AddAttribute(50, "OnReportForCreateCustomSelected", EventCallback.Factory.Create<ReportDto>(this, new Action<ReportDto>(OnReportSelectedForCreateCustom)));
                            tab.AddAttribute(51, "OnReportForDeleteSelected", EventCallback.Factory.Create<int>(this, new Action<int>(OnReportSelectedForDelete)));
                            tab.AddAttribute(52, "OnReportIsProepilegmenoSet", EventCallback.Factory.Create<List<ReportDto>>(this, new Action<List<ReportDto>>(OnReportSetProepilegmenoCompleted)));
                            tab.AddAttribute(53, "OnCustomMrtReportUploaded", EventCallback.Factory.Create(this, new Func<Task>(LoadReports)));
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }

                    tabs.OpenComponent<TabStripTab>(54);
                    tabs.AddAttribute(55, "Title", "Επικεφαλίδες");
                    tabs.AddAttribute(56, "ChildContent", (RenderFragment)(tab =>
                    {
                        tab.OpenComponent<ReportsTable>(57);
                        tab.AddAttribute(58, "DataSource", HeaderReportsList);
                        tab.AddAttribute(59, "OnReportForCreateCustomSelected", EventCallback.Factory.Create<ReportDto>(this, new Action<ReportDto>(OnReportSelectedForCreateCustom)));
                        tab.AddAttribute(60, "OnReportForDeleteSelected", EventCallback.Factory.Create<int>(this, new Action<int>(OnReportSelectedForDelete)));
                        tab.CloseComponent();
                    }));
                    tabs.CloseComponent();
                    tabs.AddMarkupContent(61, "\r\n                    ");

                    tabs.OpenComponent<TabStripTab>(62);
                    tabs.AddAttribute(63, "Title", "Υποσέλιδα");
                    tabs.AddAttribute(64, "ChildContent", (RenderFragment)(tab =>
                    {
                        tab.OpenComponent<ReportsTable>(65);
                        tab.AddAttribute(66, "DataSource", FooterReportsList);
                        tab.AddAttribute(67, "OnReportForCreateCustomSelected", EventCallback.Factory.Create<ReportDto>(this, new Action<ReportDto>(OnReportSelectedForCreateCustom)));
                        tab.AddAttribute(68, "OnReportForDeleteSelected", EventCallback.Factory.Create<int>(this, new Action<int>(OnReportSelectedForDelete)));
                        tab.CloseComponent();
                    }));
                    tabs.CloseComponent();
                }));
                builder.CloseComponent();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(69, "\r\n\r\n");

            builder.OpenComponent<Modal>(70);
            builder.AddAttribute(71, "WindowSize", "md");
            builder.AddAttribute(72, "Title", "Δημιουργία Νέου Εκτυπωτικού");
            // The modal's open state is derived on every render from ReportToCreate rather than
            // stored separately.
            builder.AddAttribute(73, "IsOpen", ReportToCreate != null);
            builder.AddAttribute(74, "ModalClosed", EventCallback.Factory.Create<bool>(this, new Action(() => ReportToCreate = null)));
            builder.AddAttribute(75, "ChildContent", (RenderFragment)(modal =>
            {
                modal.OpenComponent<ReportAdd>(76);
                modal.AddAttribute(77, "SelectedReport", ReportToCreate);
                // The child's result goes through OnReportCreated, which refreshes the lists when
                // given data and closes the modal by nulling ReportToCreate.
                modal.AddAttribute(78, "OnReportCreated", EventCallback.Factory.Create<List<ReportDto>>(this, new Action<List<ReportDto>>(reports => OnReportCreated(reports))));
                modal.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(79, "\r\n\r\n");

            builder.OpenComponent<ConfirmationDialog>(80);
            builder.AddAttribute(81, "OnConfirm", EventCallback.Factory.Create(this, new Func<Task>(OnDeleteReportConfirmed)));
            builder.AddAttribute(82, "Visible", IdToDelete.HasValue);
            // Cancelling only clears the pending Id, which hides the dialog without calling the
            // service.
            builder.AddAttribute(83, "OnCancel", EventCallback.Factory.Create(this, new Action(() => IdToDelete = null)));
            builder.AddAttribute(84, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το εκτυπωτικό;");
            builder.AddAttribute(85, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }
    }
}
