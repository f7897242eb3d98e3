/*
 * Shows the placement records (TopothetisiDto) of one position or one employee in a Telerik grid
 * inside a card, and lets the user add, edit and delete them. OnInitialized turns the mode and key
 * parameters into the inherited initial filters and sort. LoadSubset fetches each page through
 * TopothetisiHttpService, builds an overlap warning for an employee's placements and, in Ypallilos
 * mode, reports the currently active placement to the parent. The render tree reads three pieces
 * of shared state. The add and edit buttons fill toSaveDto and open the modal that hosts
 * TopothetisiDetail. The delete buttons set IdToDelete, which shows the confirmation dialog. A
 * confirmed delete or a saved detail reloads the grid.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Topothetiseis
{
    /// <summary>
    /// TopothetisiMode drives the whole component: it picks which key filters the rows, which
    /// columns appear, whether the add button exists and which key a new record gets.
    /// </summary>
    [Layout(typeof(MainLayout))]
    public class TopothetiseisList : BaseList<TopothetisiDto>
    {
        /// <summary>
        /// Ypallilos lists the placements of one ThesiId. Every other value, Misthodosia included,
        /// lists those of one ErgazomenosId; Misthodosia also hides the add button.
        /// </summary>
        [Parameter]
        public TopothetisiMode TopothetisiMode { get; set; }
        /// <summary>
        /// Optional. Null adds no TopothetisiEfthinis filter; Efthinis also switches the header
        /// title.
        /// </summary>
        [Parameter]
        public ProsopikoViewMode? ProsopikoViewMode { get; set; }
        /// <summary>
        /// Needed in Ypallilos mode: it is the filter value, and createTopothetisiDto reads
        /// ThesiId.Value, which throws InvalidOperationException when it is null.
        /// </summary>
        [Parameter]
        public int? ThesiId { get; set; }
        /// <summary>
        /// Needed in every mode except Ypallilos for the same two reasons. It also gates the
        /// overlap check and is passed on to TopothetisiDetail.
        /// </summary>
        [Parameter]
        public int? ErgazomenosId { get; set; }
        /// <summary>
        /// Row template for the documents column, which exists only in Ergazomenos mode; when null,
        /// that cell stays empty.
        /// </summary>
        [Parameter]
        public RenderFragment<TopothetisiDto> Eggrafa { get; set; }
        /// <summary>
        /// Raised from LoadSubset, only in Ypallilos mode, with the first row active at the current
        /// time. It is not raised when no row is active.
        /// </summary>
        [Parameter]
        public EventCallback<TopothetisiDto> OnActiveTopothetisiFound { get; set; }

        [Inject]
        public TopothetisiHttpService TopothetisiHttpService { get; set; } = null!;
        [Inject]
        public ErgazomenosHttpService ErgazomenosHttpService { get; set; } = null!;
        [Inject]
        public ThesiHttpService ThesiHttpService { get; set; } = null!;
        [Inject]
        public BlazorAppOptions BlazorAppOptions { get; set; } = null!;
        [Inject]
        public IToaster Toaster { get; set; }
        /// <summary>
        /// Model bound to the detail modal. The add button replaces it with a fresh record and the
        /// edit button with the grid's row object itself, not a copy. Its Id of 0 makes the modal
        /// title read as an add.
        /// </summary>
        public TopothetisiDto toSaveDto { get; set; } = new();

        /// <summary>
        /// Opened by the add and edit buttons, closed after a save, and inverted by the modal's
        /// ModalClosed callback.
        /// </summary>
        public bool isDetailModalOpen { get; set; }
        /// <summary>
        /// A value makes the confirmation dialog visible. Delete reads it, and both confirming and
        /// cancelling set it back to null.
        /// </summary>
        public int? IdToDelete { get; set; }
        /// <summary>
        /// Result of ValidateEpikalyptomemenesTopothetiseisGiaMoriodotisi over the loaded rows. Any
        /// non-blank text is shown as a warning alert above the grid.
        /// </summary>
        public string EpikalyptomenesTopothetiseisMessage { get; set; }



        /// <summary>
        /// Runs once per component instance, so the filters reflect the parameter values at first
        /// render only. They are added after base.OnInitialized has run.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Ypallilos shows everyone placed in one position. Any other mode shows one employee's
            // placements, with a sort on Apo added first.
            if (TopothetisiMode == TopothetisiMode.Ypallilos)
            {
                InitialFilters.Add(new PropertyFilter("ThesiId", ThesiId.ToString()));
            }
            else
            {
                InitialSorts.Add(new PropertySort("Apo", true));
                InitialFilters.Add(new PropertyFilter("ErgazomenosId", ErgazomenosId.ToString()));
            }


            // Efthinis keeps only rows with TopothetisiEfthinis true, Ypallilos keeps only rows
            // with it false, and a null mode keeps both.
            if (ProsopikoViewMode != null)
            {
                if (ProsopikoViewMode == AnthropinoDynamiko.OrganogrammaApp.DataModel.ProsopikoViewMode.Efthinis)
                {
                    InitialFilters.Add(new PropertyFilter("TopothetisiEfthinis", "true"));
                }
                else if (ProsopikoViewMode == AnthropinoDynamiko.OrganogrammaApp.DataModel.ProsopikoViewMode.Ypallilos)
                {
                    InitialFilters.Add(new PropertyFilter("TopothetisiEfthinis", "false"));
                }
            }
        }

        /// <summary>
        /// Replaces the inherited loading step. The fetch comes first because both checks below
        /// read the Subset.Data it returns.
        /// </summary>
        public override async Task LoadSubset()
        {
            Subset = await TopothetisiHttpService.GetFullSubset(SubsetRequest);

            // Runs only in Ergazomenos mode with an ErgazomenosId and at least one row. A null or
            // empty Data skips it, which leaves the previous message in place.
            if (ErgazomenosId != null && (Subset?.Data?.Any()) == true && TopothetisiMode == TopothetisiMode.Ergazomenos)
            {
                EpikalyptomenesTopothetiseisMessage = Subset.Data.ValidateEpikalyptomemenesTopothetiseisGiaMoriodotisi();
            }

            if (TopothetisiMode == TopothetisiMode.Ypallilos)
            {

                // A row is active when it started at or before now and has no end, or ends at or
                // after now. For example, Apo yesterday with Eos null is active. An Eos stored as
                // today's midnight is no longer active by the afternoon, because the comparison is
                // against the full current time.
                List<TopothetisiDto> ypiresies = Subset.Data?.Where(t => t.Apo <= DateTime.Now && (!t.Eos.HasValue || t.Eos.Value >= DateTime.Now))?.ToList();

                // Two or more active rows only raise a warning toast. Processing goes on, and the
                // first of them is still reported below.
                if (ypiresies?.Count() > 1)
                {
                    Toaster.Warning("Δεν είναι σωστο να υπάρχουν περισσότερες από 1 ενεργές Τοποθετήσεις σε μια δεδομένη χρονική στιγμή", "Προσοχή!");
                }

                // The active row reported is the first one in the order Subset.Data returned it.
                if (ypiresies?.FirstOrDefault() is not null)
                {
                    await OnActiveTopothetisiFound.InvokeAsync(ypiresies.FirstOrDefault());
                }
            }
        }

        /// <summary>
        /// Called by TopothetisiDetail after a save. Closing the modal and reloading the grid lets
        /// the new or changed row appear with server values.
        /// </summary>
        public void OnTopothetisiCreatedOrUpdated()
        {
            isDetailModalOpen = false;
            ReloadGridData();
        }

        /// <summary>
        /// Passes the row instance itself, so the detail form works on the same object the grid
        /// shows.
        /// </summary>
        private void OpenEditModal(TopothetisiDto topothetisi)
        {
            toSaveDto = topothetisi;
            isDetailModalOpen = true;
        }

        /// <summary>
        /// Reachable only through the dialog's OnConfirm, and the dialog is visible only while
        /// IdToDelete has a value, so the cast holds. IdToDelete is cleared last, which hides the
        /// dialog on the next render.
        /// </summary>
        private async Task Delete()
        {
            await TopothetisiHttpService.Delete((int)IdToDelete);
            ReloadGridData();
            IdToDelete = null;
        }

        /// <summary>
        /// Presets only the key for the current mode and Apo set to now. Id keeps its default, so
        /// the modal title reads as an add.
        /// </summary>
        public TopothetisiDto createTopothetisiDto()
        {
            if (TopothetisiMode == TopothetisiMode.Ypallilos)
            {
                return new TopothetisiDto() { ThesiId = ThesiId.Value, Apo = DateTime.Now };
            }
            else
            {
                return new TopothetisiDto() { ErgazomenosId = ErgazomenosId.Value, Apo = DateTime.Now };
            }
        }

        /// <summary>
        /// Renders a card (header, loader, optional warning, grid, legend and page-size bar),
        /// followed by the modal and the confirmation dialog outside the card. Each sequence number
        /// stays fixed to its source position so Blazor's diff can match frames across renders.
        /// Keep them unique and unchanged when editing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card my-0");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header gradient-header text-light d-flex align-items-center justify-content-between");
            builder.OpenElement(4, "h4");
            builder.AddAttribute(5, "class", "card-title d-flex align-items-center justify-content-start mb-0");
            builder.AddMarkupContent(6, "<i class=\"fas fa-map-marker-alt mr-1\"></i> ");
            // The header title depends only on ProsopikoViewMode, not on TopothetisiMode.
            builder.AddContent(7, ProsopikoViewMode == AnthropinoDynamiko.OrganogrammaApp.DataModel.ProsopikoViewMode.Efthinis
                ? "Τοποθετήσεις θέσης ευθύνης"
                : "Τοποθετήσεις");
            builder.CloseElement();

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "d-flex align-items-center justify-content-end");
            // Misthodosia mode is read-only for adding. Edit and delete stay available in the
            // grid's actions column.
            if (TopothetisiMode != TopothetisiMode.Misthodosia)
            {
                builder.OpenElement(11, "button");
                builder.AddAttribute(12, "class", "btn btn-light btn-sm mb-0");
                builder.AddAttribute(13, "type", "button");
                // Each click builds a new record from createTopothetisiDto, so an earlier unsaved
                // form is discarded.
                builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                {
                    toSaveDto = createTopothetisiDto();
                    isDetailModalOpen = true;
                }));
                builder.AddMarkupContent(15, "<i class=\"fas fa-plus mr-1\"></i> Προσθήκη");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "card-body border");

            // Shows the inherited IsLoading state while the grid reads data.
            builder.OpenComponent<EgLoader>(19);
            builder.AddAttribute(20, "IsLoading", IsLoading);
            builder.CloseComponent();

            if (!string.IsNullOrWhiteSpace(EpikalyptomenesTopothetiseisMessage))
            {
                builder.OpenElement(21, "div");
                builder.AddAttribute(22, "class", "alert alert-warning d-flex align-items-center mb-1 p-0");
                builder.AddAttribute(23, "role", "alert");
                builder.AddMarkupContent(24, "<i class=\"fas fa-exclamation-circle fa-2x mr-1 p-1\"></i>");
                builder.OpenElement(25, "span");
                builder.AddContent(26, EpikalyptomenesTopothetiseisMessage);
                builder.CloseElement();
                builder.CloseElement();
            }

            // The grid does not bind data directly. Every page, sort or reorder request goes
            // through the inherited ReadItems via OnRead, using SelectedPageSize as the page size.
            builder.OpenComponent<TelerikGrid<TopothetisiDto>>(27);
            builder.AddAttribute(28, "EnableLoaderContainer", false);
            builder.AddAttribute(29, "Resizable", true);
            builder.AddAttribute(30, "Pageable", true);
            builder.AddAttribute(31, "Sortable", true);
            builder.AddAttribute(32, "Reorderable", true);
            builder.AddAttribute(33, "PageSize", SelectedPageSize);
            builder.AddAttribute(34, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(35, "GridColumns", (RenderFragment)BuildGridColumns);
            // Stores the live grid instance in the inherited Grid property so base logic can act
            // on it.
            builder.AddComponentReferenceCapture(152, grid => Grid = (TelerikGrid<TopothetisiDto>)grid);
            builder.CloseComponent();

            builder.OpenElement(154, "div");
            builder.AddAttribute(155, "class", "d-flex align-items-center justify-content-between");
            // Static legend for the link icons drawn in the grid's first column.
            builder.AddMarkupContent(156,
                "<div class=\"d-flex align-items-center\">" +
                "<span class=\"badge badge-light mr-1\"><i class=\"fas fa-link text-success fa-lg\"></i> <strong>Συνδεδεμένη με οργανόγραμμα</strong></span> " +
                "<span class=\"badge badge-light mr-1\"><i class=\"fas fa-link-slash text-danger fa-lg\"></i> <strong>Ασύνδετη με οργανόγραμμα</strong></span>" +
                "</div>");
            builder.OpenComponent<EgMultiToggleButton>(157);
            builder.AddAttribute(158, "Data", AvailablePageSizes);
            builder.AddAttribute(159, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            // The page-size toggle hands its selection to the inherited PageSizeChanged.
            builder.AddAttribute(160, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, ps => PageSizeChanged(ps)));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<Modal>(162);
            builder.AddAttribute(163, "WindowSize", "lg");
            builder.AddAttribute(164, "FixedWidth", "70%");
            // The title is read on every render, so it follows whatever toSaveDto currently holds.
            builder.AddAttribute(165, "Title", toSaveDto.Id == 0 ? "Προσθήκη Τοποθέτησης" : "Επεξεργασία Τοποθέτησης");
            builder.AddAttribute(166, "IsOpen", isDetailModalOpen);
            // Inverts the flag rather than setting it, so a close reported while open sets it to
            // false.
            builder.AddAttribute(167, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => isDetailModalOpen = !isDetailModalOpen));
            builder.AddAttribute(168, "ChildContent", (RenderFragment)BuildDetailContent);
            builder.CloseComponent();

            builder.OpenComponent<ConfirmationDialog>(175);
            // OnConfirm performs the delete. OnCancel only clears IdToDelete, which hides the
            // dialog.
            builder.AddAttribute(176, "OnConfirm", EventCallback.Factory.Create(this, Delete));
            builder.AddAttribute(177, "Visible", IdToDelete.HasValue);
            builder.AddAttribute(178, "OnCancel", EventCallback.Factory.Create(this, () => IdToDelete = null));
            builder.AddAttribute(179, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Τοποθέτηση;");
            builder.AddAttribute(180, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }

        /// <summary>
        /// Rebuilt on every render from TopothetisiMode. Ypallilos: link, person columns, Apo, Eos,
        /// actions. Ergazomenos: link, Apo, Eos, Thesi, special position, Monada, two flag columns,
        /// documents, actions. Misthodosia: link, Apo, Eos, Thesi, Monada, actions.
        /// </summary>
        private void BuildGridColumns(RenderTreeBuilder columns)
        {
            columns.OpenComponent<GridColumn>(36);
            columns.AddAttribute(37, "Field", "Id");
            columns.AddAttribute(38, "Width", "40px");
            columns.AddAttribute(39, "Title", "");
            // A row with a ThesiId gets the green linked icon, and one without gets the red
            // unlinked icon, matching the legend below the grid.
            columns.AddAttribute(40, "Template", (RenderFragment<object>)(context => cell =>
            {
                if ((context as TopothetisiDto).ThesiId.HasValue)
                {
                    cell.AddMarkupContent(41, "<i class=\"fas fa-link text-success\"></i>");
                }
                else
                {
                    cell.AddMarkupContent(42, "<i class=\"fas fa-link-slash text-danger\"></i>");
                }
            }));
            columns.CloseComponent();

            if (TopothetisiMode == TopothetisiMode.Ypallilos)
            {
                columns.OpenComponent<GridColumn>(43);
                columns.AddAttribute(44, "Field", "Eponimo");
                columns.AddAttribute(45, "Width", "100px");
                columns.AddAttribute(46, "Title", "Επίθετο");
                // The surname cell renders ErgazomenosNavigation for the row's employee instead of
                // plain text.
                columns.AddAttribute(47, "Template", (RenderFragment<object>)(context => cell =>
                {
                    var item = context as TopothetisiDto;
                    cell.OpenComponent<ErgazomenosNavigation>(48);
                    cell.AddAttribute(49, "ErgazomenosId", (int?)item.ErgazomenosId);
                    cell.AddAttribute(50, "Text", item.Eponimo);
                    cell.AddAttribute(51, "IsMisthodosia", false);
                    cell.CloseComponent();
                }));
                columns.CloseComponent();

                columns.OpenComponent<GridColumn>(53);
                columns.AddAttribute(54, "Field", "Onoma");
                columns.AddAttribute(55, "Width", "100px");
                columns.AddAttribute(56, "Title", "Όνομα");
                columns.CloseComponent();

                columns.OpenComponent<GridColumn>(58);
                columns.AddAttribute(59, "Field", "OnomaPatros");
                columns.AddAttribute(60, "Width", "100px");
                columns.AddAttribute(61, "Title", "Όνομα Πατρός");
                columns.CloseComponent();

                columns.OpenComponent<GridColumn>(63);
                columns.AddAttribute(64, "Field", "OnomaMitros");
                columns.AddAttribute(65, "Width", "100px");
                columns.AddAttribute(66, "Title", "Όνομα Μητρός");
                columns.CloseComponent();

                columns.OpenComponent<GridColumn>(68);
                columns.AddAttribute(69, "Field", "Afm");
                columns.AddAttribute(70, "Width", "100px");
                columns.AddAttribute(71, "Title", "Α.Φ.Μ.");
                columns.CloseComponent();

                columns.OpenComponent<GridColumn>(73);
                columns.AddAttribute(74, "Field", "Amka");
                columns.AddAttribute(75, "Width", "100px");
                columns.AddAttribute(76, "Title", "Α.Μ.Κ.Α.");
                columns.CloseComponent();
            }

            columns.OpenComponent<GridColumn>(77);
            columns.AddAttribute(78, "Field", "Apo");
            columns.AddAttribute(79, "Width", "100px");
            columns.AddAttribute(80, "Title", "Από");
            columns.AddAttribute(81, "Template", (RenderFragment<object>)(context => cell =>
            {
                // ToShortDateString formats with the current culture's short date pattern.
                cell.AddContent(82, (context as TopothetisiDto).Apo.ToShortDateString());
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(84);
            columns.AddAttribute(85, "Field", "Eos");
            columns.AddAttribute(86, "Width", "100px");
            columns.AddAttribute(87, "Title", "Έως");
            columns.AddAttribute(88, "Template", (RenderFragment<object>)(context => cell =>
            {
                // A null Eos yields null content, so open-ended placements show an empty cell.
                cell.AddContent(89, (context as TopothetisiDto).Eos?.ToShortDateString());
            }));
            columns.CloseComponent();

            if (TopothetisiMode != TopothetisiMode.Ypallilos)
            {
                columns.OpenComponent<GridColumn>(90);
                columns.AddAttribute(91, "Field", "Thesi");
                columns.AddAttribute(92, "Width", "250px");
                columns.AddAttribute(93, "Title", "Θέση");
                // A row with a ThesiId shows the position and its characteristics in parentheses.
                // Without one, a row with EidosMonadasId shows the head-of text with that unit
                // type. A row with neither shows an empty cell.
                columns.AddAttribute(94, "Template", (RenderFragment<object>)(context => cell =>
                {
                    var item = context as TopothetisiDto;
                    if (item.ThesiId.HasValue)
                    {
                        cell.AddContent(95, $"{item.Thesi} ({item.XaraktiristikaThesis})");
                    }
                    else if (item.EidosMonadasId.HasValue)
                    {
                        cell.OpenElement(96, "span");
                        cell.AddMarkupContent(97, "Προϊστάμενος-η σε ");
                        cell.AddContent(98, item.EidosMonadasPerigrafi);
                        cell.CloseElement();
                    }
                }));
                columns.CloseComponent();

                if (TopothetisiMode == TopothetisiMode.Ergazomenos)
                {
                    columns.OpenComponent<GridColumn>(99);
                    columns.AddAttribute(100, "Field", "EidikiThesiDescription");
                    columns.AddAttribute(101, "Width", "140px");
                    columns.AddAttribute(102, "Title", "Ειδική Θέση");
                    columns.CloseComponent();
                }

                columns.OpenComponent<GridColumn>(103);
                columns.AddAttribute(104, "Field", "Monada");
                columns.AddAttribute(105, "Width", "250px");
                columns.AddAttribute(106, "Title", "Μονάδα");
                columns.AddAttribute(107, "Template", (RenderFragment<object>)(context => cell =>
                {
                    cell.AddContent(108, (context as TopothetisiDto).MonadaDescriptionForUI);
                }));
                columns.CloseComponent();

                if (TopothetisiMode == TopothetisiMode.Ergazomenos)
                {
                    columns.OpenComponent<GridColumn>(109);
                    columns.AddAttribute(110, "Field", "EksairitaiApoEgkriseisAdeiwn");
                    columns.AddAttribute(111, "Width", "140px");
                    columns.AddAttribute(112, "Title", "Εγκρίση Αδείας");
                    columns.AddAttribute(113, "Template", (RenderFragment<object>)(context => cell =>
                    {
                        // The display is inverted: an exempt flag of true renders the Greek "no",
                        // since the column shows whether approval applies. The next column does
                        // the same.
                        cell.AddContent(114, (context as TopothetisiDto).EksairitaiApoEgkriseisAdeiwn ? "Όχι" : "Ναι");
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(116);
                    columns.AddAttribute(117, "Field", "EksairitaiApoMoriodotiseis");
                    columns.AddAttribute(118, "Width", "140px");
                    columns.AddAttribute(119, "Title", "Μοριοδοτούμενη");
                    columns.AddAttribute(120, "Template", (RenderFragment<object>)(context => cell =>
                    {
                        cell.AddContent(121, (context as TopothetisiDto).EksairitaiApoMoriodotiseis ? "Όχι" : "Ναι");
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(123);
                    columns.AddAttribute(124, "Field", "Id");
                    columns.AddAttribute(125, "Width", "170px");
                    columns.AddAttribute(126, "Title", "Έγγραφα");
                    columns.AddAttribute(127, "Template", (RenderFragment<object>)(context => cell =>
                    {
                        // Eggrafa is called with the row, so the parent decides the document UI
                        // per placement.
                        if (Eggrafa != null)
                        {
                            cell.AddContent(128, Eggrafa(context as TopothetisiDto));
                        }
                    }));
                    columns.CloseComponent();
                }
            }

            columns.OpenComponent<GridColumn>(129);
            columns.AddAttribute(130, "Field", "Id");
            columns.AddAttribute(131, "Title", "Ενέργειες");
            columns.AddAttribute(132, "Width", "120px");
            columns.AddAttribute(133, "Resizable", false);
            // The NavLink to the row's position appears only outside Ypallilos mode. In Ypallilos
            // mode every row already shares that position.
            columns.AddAttribute(134, "Template", (RenderFragment<object>)(context => cell =>
            {
                var item = context as TopothetisiDto;
                cell.OpenElement(135, "div");
                cell.AddAttribute(136, "class", "d-flex align-items-center justify-content-center");
                if (TopothetisiMode != TopothetisiMode.Ypallilos)
                {
                    cell.OpenComponent<NavLink>(137);
                    cell.AddAttribute(138, "href", $"/Thesi/{item.ThesiId}");
                    cell.AddAttribute(139, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
                    cell.AddAttribute(140, "ChildContent", (RenderFragment)(link =>
                    {
                        link.AddMarkupContent(141, "<i class=\"fas fa-sign-in-alt\"></i>");
                    }));
                    cell.CloseComponent();
                }
                cell.OpenElement(142, "button");
                cell.AddAttribute(143, "class", "my-0 btn btn-sm btn-outline-info");
                cell.AddAttribute(144, "type", "button");
                cell.AddAttribute(145, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenEditModal(item)));
                cell.AddMarkupContent(146, "<i class=\"far fa-edit\"></i>");
                cell.CloseElement();
                cell.OpenElement(148, "button");
                cell.AddAttribute(149, "class", "my-0 btn btn-sm btn-outline-danger ml-1");
                // Only marks the row for deletion. Nothing is deleted until the dialog is
                // confirmed.
                cell.AddAttribute(150, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IdToDelete = item.Id));
                cell.AddMarkupContent(151, "<i class=\"fas fa-trash-alt\"></i>");
                cell.CloseElement();
                cell.CloseElement();
            }));
            columns.CloseComponent();
        }

        /// <summary>
        /// The callback ignores the TopothetisiDto it receives. OnTopothetisiCreatedOrUpdated only
        /// closes the modal and reloads, and the saved values come back from the server.
        /// </summary>
        private void BuildDetailContent(RenderTreeBuilder content)
        {
            content.OpenComponent<TopothetisiDetail>(169);
            content.AddAttribute(170, "Model", toSaveDto);
            content.AddAttribute(171, "OnTopothetisiCreateOrUpdate", EventCallback.Factory.Create<TopothetisiDto>(this, OnTopothetisiCreatedOrUpdated));
            content.AddAttribute(172, "TopothetisiMode", TopothetisiMode);
            content.AddAttribute(173, "ErgazomenosId", ErgazomenosId);
            content.CloseComponent();
        }
    }
}
