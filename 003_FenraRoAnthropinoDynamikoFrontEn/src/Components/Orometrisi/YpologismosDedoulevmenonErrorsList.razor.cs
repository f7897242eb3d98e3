/*
 * Shows the state of a calculation run described by a YpologismosDedouleumenonProgressDto. While
 * IsExecuting is true, it renders a TaldevelProgressBar with a percentage, completion and error
 * flags, and templates for the counts and the error lines. When IsExecuting is false, it shows a
 * success heading or a stopped-by-error heading, and then, if there are errors, a Telerik grid of
 * them with Excel export and a page-size toggle. AvailablePageSizes is the state that the toggle
 * and the grid share: PageSizeChanged writes IsSelected, and SelectedPageSize reads it to set the
 * grid's PageSize. When YpologismosProgress is null, nothing is rendered.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orometrisi
{
    [Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
    [Authorize]
    public class YpologismosDedoulevmenonErrorsList : ComponentBase
    {
        [Parameter] public bool IsExecuting { get; set; }
        [Parameter] public YpologismosDedouleumenonProgressDto YpologismosProgress { get; set; }

        [Inject] private IProsopikoAppStateService _appStateService { get; set; }


        /// <summary>
        /// Each time new parameters arrive with a non-null progress object, its message and counts
        /// are written to the console before the base method runs.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if (YpologismosProgress != null)
            {
                Console.WriteLine($"YpologismosDedoulevmenonErrorsList Received Parameters: ");
                Console.WriteLine($"Message: {YpologismosProgress.Message}");
                Console.WriteLine($"Calculated: {YpologismosProgress.YpologismenesEggrafes} / {YpologismosProgress.SynoloEggrafon}");
            }

            await base.OnParametersSetAsync();
        }

        /// <summary>
        /// Integer percentage that multiplies before dividing, so precision is lost only at the
        /// final truncation. For example, 37 of 120 gives 3700 / 120 = 30. A total of 0 yields 0
        /// instead of dividing by zero. It is read only inside the branch that has already checked
        /// YpologismosProgress for null.
        /// </summary>
        public int ProgressBarValue => YpologismosProgress.SynoloEggrafon == 0
            ? 0
            : YpologismosProgress.YpologismenesEggrafes * 100 / YpologismosProgress.SynoloEggrafon;

        /// <summary>
        /// Parses the Value of the first entry marked selected and returns 0 when none is marked.
        /// With the initial list this is 100.
        /// </summary>
        public int SelectedPageSize
        {
            get
            {
                var selectedPageSizeStr = AvailablePageSizes.FirstOrDefault(ps => ps.IsSelected)?.Value;
                if (!string.IsNullOrWhiteSpace(selectedPageSizeStr))
                {
                    return int.Parse(selectedPageSizeStr);
                }

                return 0;
            }
        }

        /// <summary>
        /// Four choices, with 100 selected at start. Every Value must be an integer string, because
        /// PageSizeChanged and SelectedPageSize both parse them with int.Parse.
        /// </summary>
        public List<EgMultiToggleButtonEventArgs> AvailablePageSizes { get; set; } = new() {
             new() {
                 Value = "10",
                 IsSelected = false
             },
            new() {
                Value = "25",
                IsSelected = false
             },
             new() {
                Value = "50",
                IsSelected = false
             },
             new() {
                 Value = "100",
                 IsSelected = true
             }
        };


        /// <summary>
        /// Sets IsSelected on the passed selection and clears it on every list entry whose number
        /// differs. Choosing "25" with "100" selected leaves only 25 marked. A Value that does not
        /// parse changes nothing.
        /// </summary>
        public void PageSizeChanged(EgMultiToggleButtonEventArgs pageSizeSelection)
        {
            if (int.TryParse(pageSizeSelection.Value, out var pageSize))
            {
                pageSizeSelection.IsSelected = true;
                foreach (var ps in AvailablePageSizes.Where(p => int.Parse(p.Value) != pageSize))
                {
                    ps.IsSelected = false;
                }
            }

        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // During execution, the progress bar appears only once a progress object exists.
            // Before that, the component renders nothing.
            if (IsExecuting)
            {
                if (YpologismosProgress != null)
                {
                    builder.OpenElement(0, "div");
                    builder.AddAttribute(1, "class", "m-2");
                    builder.OpenComponent<TaldevelProgressBar>(2);
                    builder.AddAttribute(3, "Value", ProgressBarValue);
                    builder.AddAttribute(4, "HasFinished", YpologismosProgress.YpologismosCompleted);
                    // The error flag is true as soon as the error list holds any entry, even while
                    // the run is still going.
                    builder.AddAttribute(5, "HasError", YpologismosProgress.CalculationErrors.Any());
                    builder.AddAttribute(6, "HeaderTemplate", (RenderFragment)(header => header.AddContent(7, "Υπολογισμός Δεδουλευμένων")));
                    // Both templates are method groups that run inside the progress bar and use
                    // their own sequence numbers.
                    builder.AddAttribute(8, "InfoTemplate", (RenderFragment)RenderProgressInfo);
                    builder.AddAttribute(18, "ErrorTemplate", (RenderFragment)RenderProgressErrors);
                    builder.CloseComponent();
                    builder.CloseElement();
                }
            }
            else if (YpologismosProgress != null)
            {
                // Completion takes precedence over HasStoppingError, so at most one of the two
                // headings is shown.
                if (YpologismosProgress.YpologismosCompleted)
                {
                    builder.OpenElement(25, "h5");
                    builder.AddAttribute(26, "class", "d-flex align-items-center justify-content-center");
                    builder.AddMarkupContent(27, "<i class=\"fas fa-check-circle fa-2x text-success mr-1\"></i>");
                    builder.OpenElement(28, "span");
                    builder.AddMarkupContent(29, "Υπολογίσθηκαν Επιτυχώς ");
                    builder.OpenElement(30, "strong");
                    builder.AddContent(31, YpologismosProgress.SynoloEggrafon);
                    builder.CloseElement();
                    builder.AddMarkupContent(32, " Δεδουλευμένα");
                    builder.CloseElement();
                    builder.CloseElement();
                }
                else if (YpologismosProgress.HasStoppingError)
                {
                    builder.AddMarkupContent(33,
                        "<h5 class=\"d-flex align-items-center justify-content-center\">" +
                        "<i class=\"fas fa-exclamation-circle fa-2x text-danger mr-1\"></i>" +
                        "<span>Ο υπολογισμός σταμάτησε λόγω σφάλματος</span></h5>");
                }

                // The null-conditional Count is false for a null list, so the grid is skipped when
                // the list is null or empty. The grid does not depend on which heading was shown,
                // so it can appear under either one or under neither.
                if (YpologismosProgress.CalculationErrors?.Count > 0)
                {
                    builder.OpenElement(34, "div");
                    builder.AddAttribute(35, "class", "card");
                    builder.AddMarkupContent(36,
                        "<div class=\"card-header gradient-header text-light d-flex align-items-center justify-content-between\">" +
                        "<h4 class=\"card-title d-flex align-items-center justify-content-start mb-0\">" +
                        "<i class=\"fas fa-chalkboard-teacher mr-1\"></i> Σφάλματα Υπολογισμού Δεδουλευμένων</h4></div>");
                    builder.OpenElement(37, "div");
                    builder.AddAttribute(38, "class", "card-body");

                    builder.OpenComponent<TelerikGrid<ErgazomenosMeImeraError>>(39);
                    builder.AddAttribute(40, "Data", YpologismosProgress.CalculationErrors);
                    builder.AddAttribute(41, "Pageable", true);
                    builder.AddAttribute(42, "Sortable", true);
                    builder.AddAttribute(43, "Resizable", true);
                    // Recomputed on every render from AvailablePageSizes, so a toggle change is
                    // picked up at the next re-render.
                    builder.AddAttribute(44, "PageSize", SelectedPageSize);
                    builder.AddAttribute(45, "GridToolBarTemplate", (RenderFragment)RenderGridToolBar);
                    builder.AddAttribute(51, "GridExport", (RenderFragment)RenderGridExport);
                    builder.AddAttribute(55, "GridColumns", (RenderFragment)RenderGridColumns);
                    builder.CloseComponent();

                    // The toggle is bound to the same list the grid's PageSize is read from, and
                    // its SelectionChanged callback goes to PageSizeChanged.
                    builder.OpenComponent<EgMultiToggleButton>(83);
                    builder.AddAttribute(84, "Data", AvailablePageSizes);
                    builder.AddAttribute(85, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
                    builder.AddAttribute(86, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, PageSizeChanged));
                    builder.CloseComponent();

                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
        }

        /// <summary>
        /// Shows the calculated count in bold, a separator word, the total count in bold, and then
        /// the progress message.
        /// </summary>
        private void RenderProgressInfo(RenderTreeBuilder info)
        {
            info.OpenElement(9, "span");
            info.AddAttribute(10, "style", "font-weight:bold");
            info.AddContent(11, YpologismosProgress.YpologismenesEggrafes);
            info.CloseElement();
            info.AddMarkupContent(12, " από ");
            info.OpenElement(13, "span");
            info.AddAttribute(14, "style", "font-weight:bold");
            info.AddContent(15, YpologismosProgress.SynoloEggrafon);
            info.CloseElement();
            info.AddMarkupContent(16, " ");
            info.AddContent(17, YpologismosProgress.Message);
        }

        /// <summary>
        /// One line per calculation error, each with an icon and the error's ToString text.
        /// </summary>
        private void RenderProgressErrors(RenderTreeBuilder errors)
        {
            errors.OpenElement(19, "div");
            errors.AddAttribute(20, "class", "d-flex flex-column m-1");
            foreach (var error in YpologismosProgress.CalculationErrors)
            {
                errors.OpenElement(21, "span");
                errors.AddAttribute(22, "class", "d-flex align-items-baseline");
                errors.AddMarkupContent(23, "<i class=\"fas fa-exclamation-circle text-danger mr-1\"></i> ");
                errors.AddContent(24, error.ToString());
                errors.CloseElement();
            }
            errors.CloseElement();
        }

        /// <summary>
        /// The toolbar button issues the grid's ExcelExport command, which uses the GridExcelExport
        /// settings below.
        /// </summary>
        private void RenderGridToolBar(RenderTreeBuilder toolBar)
        {
            toolBar.OpenComponent<GridCommandButton>(46);
            toolBar.AddAttribute(47, "Command", "ExcelExport");
            toolBar.AddAttribute(48, "Icon", FontIcon.FileExcel);
            toolBar.AddAttribute(49, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(50, "Εξαγωγή σε Excel")));
            toolBar.CloseComponent();
        }

        private void RenderGridExport(RenderTreeBuilder export)
        {
            export.OpenComponent<GridExcelExport>(52);
            export.AddAttribute(53, "FileName", "sfalmata-dedoulevmenon-export");
            // With AllPages set, the export holds every error and not only the rows on the current
            // page.
            export.AddAttribute(54, "AllPages", true);
            export.CloseComponent();
        }

        private void RenderGridColumns(RenderTreeBuilder columns)
        {
            columns.OpenComponent<GridColumn>(56);
            columns.AddAttribute(57, "Title", "Εργαζόμενος");
            columns.AddAttribute(58, "Field", "ErgazomenosDescription");
            columns.AddAttribute(59, "Width", "300px");
            // The cell template casts the row object to ErgazomenosMeImeraError. The edit link
            // appears only for a user who passes IsAdminOrYpallilosGrafeiouProsopikou and when
            // ErgazomenosId has a value. It opens the employee page in a new tab, for example
            // /Ergazomenos/42 for Id 42.
            columns.AddAttribute(60, "Template", (RenderFragment<object>)(context => cell =>
            {
                var error = context as ErgazomenosMeImeraError;
                var description = error.ErgazomenosDescription;
                var ergazomenosId = error.ErgazomenosId;

                cell.OpenElement(61, "div");
                cell.AddAttribute(62, "class", "d-flex align-items-center");
                if (_appStateService.User.IsAdminOrYpallilosGrafeiouProsopikou() && ergazomenosId.HasValue)
                {
                    cell.OpenElement(63, "a");
                    cell.AddAttribute(64, "class", "btn btn-primary btn-sm mb-0 mr-1 text-light");
                    cell.AddAttribute(65, "style", "padding: 0 0.25rem;");
                    cell.AddAttribute(66, "href", $"/Ergazomenos/{ergazomenosId}");
                    cell.AddAttribute(67, "target", "_blank");
                    cell.AddMarkupContent(68, "<i class=\"fas fa-user-edit\"></i>");
                    cell.CloseElement();
                }
                cell.OpenElement(69, "span");
                cell.AddContent(70, description);
                cell.CloseElement();
                cell.CloseElement();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(72);
            columns.AddAttribute(73, "Title", "Ημέρα");
            columns.AddAttribute(74, "Field", "Imera");
            columns.AddAttribute(75, "Width", "180px");
            columns.AddAttribute(76, "Template", (RenderFragment<object>)(context => cell =>
                cell.AddContent(77, (context as ErgazomenosMeImeraError).Imera?.ToString("D"))));
            columns.CloseComponent();

            // This column has no template, so the grid shows the ErrorMessage field as it is.
            columns.OpenComponent<GridColumn>(79);
            columns.AddAttribute(80, "Title", "Σφάλμα");
            columns.AddAttribute(81, "Field", "ErrorMessage");
            columns.CloseComponent();
        }
    }
}
