/*
 * Builds the roster screen's toolbar, schedule info strip, footer counters, add-shift form and
 * errors table with RenderTreeBuilder, and forwards UI events to handlers defined elsewhere in the
 * partial class. The year and week pickers and the two arrow buttons feed OnEtosChanged,
 * OnEvdomadaChangedAsync and OnEvdomadaButtonClicked. The save and revert buttons are enabled only
 * while VardiologioHasChanges returns true. The per-day creation methods pass the matching date of
 * SelectedEvdomada to CreateVardia. The modals depend on shared boolean flags: the footer buttons
 * set IsModalErrorsOpen and IsModalWarningsOpen, and the close methods clear them.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource.Extensions;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Vardiologio
{
    public partial class Vardiologio : ComponentBase
    {
        /// <summary>
        /// The filter starts with the single value Metavallomeno and keeps only that value until
        /// something assigns a new array.
        /// </summary>
        public EidosOrariou[] EidosOrariouFilter { get; set; } = new EidosOrariou[] { EidosOrariou.Metavallomeno };

        private SubsetRequest ErgazomenoiSubsetRequest { get; set; } = new SubsetRequest(9999);
        
        public List<int> SelectedVardiesIds { get; set; } = new List<int>();
        
        public List<KeliVardiasVm> KeliVardiasVms { get; set; } = new List<KeliVardiasVm>();
        public List<KeliVardiasVm> VisibleKeliVardiasVms { get; set; } = new List<KeliVardiasVm>();


        /// <summary>
        /// Keyed by date. Each HashSet holds ergazomenos ids for that date, so adding the same id
        /// twice for one day leaves a single entry.
        /// </summary>
        public Dictionary<DateTime, HashSet<int>> UIBlockedErgazomenosIds { get; set; } = new ();
        public Dictionary<DateTime, HashSet<int>> OverallBlockedErgazomenosIds { get; set; } = new ();



        public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new OrganogrammaFiltersDto();

        /// <summary>
        /// Awaits the forwarded call, so any exception from OnErgazomenosFilterChanged surfaces
        /// through this handler's task instead of being lost.
        /// </summary>
        private async Task HandleErgazomenosFilterChanged(PropertyFilter filter)
        {
            await OnErgazomenosFilterChanged(filter);
        }

        private async Task HandleErgazomenosFiltersChanged(PropertyFilter[] filter)
        {
            await OnErgazomenosFiltersChanged(filter);
        }

        private void OpenOdigiesModal()
        {
            IsOdigiesMOdalOpen = true;
        }

        private async Task HandleSelectedOrarioChanged(int? key)
        {
            await OnSelectedOrarioChanged(key);
        }

        /// <summary>
        /// Forwards synchronously and passes the caller's list itself, not a copy made here.
        /// </summary>
        private void HandleSelectedVardiesChanged(List<int> key)
        {
            OnSelectedVardiesChanged(key);
        }

        /// <summary>
        /// Flips the flag, so two calls in a row restore the starting mode.
        /// </summary>
        private void ToggleEditMode()
        {
            IsEditMode = !IsEditMode;
        }

        private void RenderCardTools(RenderTreeBuilder builder)
        {
            // The outer flex row holds, in order, the year picker, the week picker with its arrow
            // buttons, and then the save and revert buttons.
            builder.OpenElement(93, "div");
            builder.AddAttribute(94, "class", "d-flex align-items-center");
            builder.OpenElement(95, "div");
            builder.AddAttribute(96, "class", "d-flex flex-grow-2");
            // The year picker lists Eti as Pair items, stores the int Key and shows the Value
            // text. The Contains operator matches typed text anywhere in an item, and hiding the
            // clear button keeps the user from blanking the year through that button.
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int>>(97);
            builder.AddAttribute(98, "Class", "w-100");
            builder.AddAttribute(99, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(100, "Filterable", true);
            builder.AddAttribute(101, "Data", Eti);
            builder.AddAttribute(102, "ValueField", "Key");
            builder.AddAttribute(103, "TextField", "Value");
            builder.AddAttribute(104, "Value", SelectedEtos);
            builder.AddAttribute(105, "ShowClearButton", false);
            // Value and ValueChanged are set separately, not bound two-way. The shown year
            // therefore comes from SelectedEtos on the next render, so it only moves if
            // OnEtosChanged updates SelectedEtos.
            builder.AddAttribute(106, "ValueChanged", EventCallback.Factory.Create<int>(this, (int etos) => OnEtosChanged(etos)));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(108, "div");
            builder.AddAttribute(109, "class", "d-flex mx-3 flex-grow-1");
            // The week picker is keyed by the Evdomada string Key and shows Perigrafi. Because
            // Value reads SelectedEvdomada.Key, SelectedEvdomada must be non-null whenever this
            // toolbar renders.
            builder.OpenComponent<TelerikComboBox<Evdomada, string>>(110);
            builder.AddAttribute(111, "Class", "w-75");
            builder.AddAttribute(112, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(113, "Filterable", true);
            builder.AddAttribute(114, "Data", Evdomades);
            builder.AddAttribute(115, "ValueField", "Key");
            builder.AddAttribute(116, "TextField", "Perigrafi");
            builder.AddAttribute(117, "Value", SelectedEvdomada.Key);
            builder.AddAttribute(118, "ShowClearButton", false);
            // The async lambda is wrapped in an EventCallback, so Blazor rerenders the component
            // after the awaited week change completes, not before.
            builder.AddAttribute(119, "ValueChanged", EventCallback.Factory.Create<string>(this, async (string key) =>
            {
                await OnEvdomadaChangedAsync(key);
            }));
            builder.CloseComponent();

            // The two icon-only arrow buttons differ only in the flag they pass: false for the
            // left arrow and true for the right arrow.
            builder.OpenComponent<EgButton>(121);
            builder.AddAttribute(122, "OnClickButton", EventCallback.Factory.Create(this, () => OnEvdomadaButtonClicked(false)));
            builder.AddAttribute(123, "ButtonClass", "btn-info btn-sm m-0 ml-1");
            builder.AddAttribute(124, "ButtonText", "");
            builder.AddAttribute(125, "IconMargin", "m-0");
            builder.AddAttribute(126, "IconClass", "fas fa-arrow-left");
            builder.CloseComponent();

            builder.OpenComponent<EgButton>(128);
            builder.AddAttribute(129, "OnClickButton", EventCallback.Factory.Create(this, () => OnEvdomadaButtonClicked(true)));
            builder.AddAttribute(130, "ButtonClass", "btn-info btn-sm m-0 ml-1");
            builder.AddAttribute(131, "ButtonText", "");
            builder.AddAttribute(132, "IconMargin", "m-0");
            builder.AddAttribute(133, "IconClass", "fas fa-arrow-right");
            builder.CloseComponent();
            builder.CloseElement();

            // VardiologioHasChanges is evaluated on every render. Saving stays disabled until it
            // reports pending edits and is disabled again once it stops reporting them.
            builder.OpenComponent<EgButton>(135);
            builder.AddAttribute(136, "OnClickButton", EventCallback.Factory.Create(this, SaveVardiologio));
            builder.AddAttribute(137, "ButtonClass", "btn-primary m-0");
            builder.AddAttribute(138, "ButtonText", "Αποθήκευση βαρδιών");
            builder.AddAttribute(139, "Disabled", !VardiologioHasChanges());
            builder.CloseComponent();

            builder.OpenComponent<EgButton>(141);
            // This button only raises IsRevertChangesModalOpen and reverts nothing itself. It uses
            // the same disabled rule as the save button.
            builder.AddAttribute(142, "OnClickButton", EventCallback.Factory.Create(this, () => { IsRevertChangesModalOpen = true; }));
            builder.AddAttribute(143, "ButtonClass", "btn-primary m-0 ml-1");
            builder.AddAttribute(144, "ButtonText", "Αναίρεση αλλαγών");
            builder.AddAttribute(145, "IconClass", "fas fa-undo");
            builder.AddAttribute(146, "Disabled", !VardiologioHasChanges());
            builder.CloseComponent();
            builder.CloseElement();

            // The info strip is rendered only while a schedule is selected, since every badge in
            // it reads SelectedOrario.
            if (SelectedOrario is not null)
            {
                builder.AddMarkupContent(147, "<hr style=\"margin:0.5rem 0;\">");
                builder.OpenElement(148, "div");
                builder.AddAttribute(149, "class", "d-flex align-items-center flex-wrap");
                builder.AddMarkupContent(150, "<b>ΠΛΗΡΟΦΟΡΙΕΣ ΩΡΑΡΙΟΥ: </b>");

                builder.OpenElement(151, "span");
                builder.AddAttribute(152, "class", "badge badge-light text-primary");
                builder.AddAttribute(153, "style", "font-size: 0.9rem;");
                builder.AddMarkupContent(154, "Αναμενόμενες Ώρες Εβδ.: ");
                builder.OpenElement(155, "b");
                // Casting to decimal before dividing keeps fractional hours. For example, 2250
                // minutes shows as 37.5, not the 37 that integer division would give.
                builder.AddContent(156, (decimal)SelectedOrario.LeptaEvdomadiaios / 60);
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(158, "span");
                builder.AddAttribute(159, "class", "badge badge-light text-primary ml-1");
                builder.AddAttribute(160, "style", "font-size: 0.9rem;");
                builder.AddMarkupContent(161, "Πολλαπλές Βάρδιες Ημερησίως: ");
                // Wrapping the icon HTML in MarkupString makes it render as an element instead of
                // escaped text: a green check when multiple daily assignments are allowed,
                // otherwise a red cross.
                builder.AddContent(162, (MarkupString)(SelectedOrario.EpitrepetaiParapanwApoMiaAnathesiVardiasImerisios ? "<i class='fas fa-check text-success'></i>" : "<i class='fas fa-times text-danger'></i>"));
                builder.CloseElement();

                // The daily maximum badge appears only when MaxOresErgasiasImerisios has a value.
                // When it is null the strip simply shows two badges.
                if (SelectedOrario.MaxOresErgasiasImerisios.HasValue)
                {
                    builder.OpenElement(163, "span");
                    builder.AddAttribute(164, "class", "badge badge-light text-primary ml-1");
                    builder.AddAttribute(165, "style", "font-size: 0.9rem;");
                    builder.AddMarkupContent(166, "Μέγιστες Ώρες Ημερησίως: ");
                    builder.OpenElement(167, "b");
                    builder.AddContent(168, SelectedOrario.MaxOresErgasiasImerisios.Value);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
        }

        private void RenderFooter(RenderTreeBuilder builder)
        {
            // The footer centres two buttons. Each one shows a count badge and opens its matching
            // modal by setting a flag.
            builder.OpenElement(174, "div");
            builder.AddAttribute(175, "class", "d-flex align-items-center justify-content-center");
            builder.OpenElement(176, "div");
            builder.AddAttribute(177, "class", "d-flex align-items-center justify-content-between py-1 mr-2 flex-wrap");

            builder.OpenElement(178, "button");
            builder.AddAttribute(179, "type", "button");
            builder.AddAttribute(180, "class", "btn btn-light btn-sm mb-0");
            builder.AddAttribute(181, "title", "Προβολή Σφαλμάτων");
            builder.AddAttribute(182, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsModalErrorsOpen = true; }));
            builder.AddMarkupContent(183, "ΣΦΑΛΜΑΤΑ ");
            builder.OpenElement(184, "span");
            builder.AddAttribute(185, "class", "badge badge-danger text-white");
            builder.AddAttribute(186, "style", "font-size: 1.1rem;");
            builder.OpenElement(187, "b");
            // Errors.Count is read at render time, so the badge only changes when the component
            // rerenders after Errors changes.
            builder.AddContent(188, Errors.Count);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(190, "button");
            builder.AddAttribute(191, "type", "button");
            builder.AddAttribute(192, "class", "btn btn-light btn-sm mb-0");
            builder.AddAttribute(193, "title", "Προβολή Προειδοποιήσεων");
            builder.AddAttribute(194, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsModalWarningsOpen = true; }));
            builder.AddMarkupContent(195, "ΠΡΟΕΙΔΟΠΟΙΗΣΕΙΣ ");
            builder.OpenElement(196, "span");
            builder.AddAttribute(197, "class", "badge badge-warning text-white");
            builder.AddAttribute(198, "style", "font-size: 1.1rem;");
            builder.OpenElement(199, "b");
            // Warnings.Count follows the same rule as the error badge: it updates on rerender.
            builder.AddContent(200, Warnings.Count);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Each of the seven weekday methods passes the date of that day in SelectedEvdomada to
        /// CreateVardia, so they all depend on the currently selected week.
        /// </summary>
        private void CreateVardiaDeftera()
        {
            CreateVardia(SelectedEvdomada.Deftera);
        }

        private void CreateVardiaTriti()
        {
            CreateVardia(SelectedEvdomada.Triti);
        }

        private void CreateVardiaTetarti()
        {
            CreateVardia(SelectedEvdomada.Tetarti);
        }

        private void CreateVardiaPempti()
        {
            CreateVardia(SelectedEvdomada.Pempti);
        }

        private void CreateVardiaParaskevi()
        {
            CreateVardia(SelectedEvdomada.Paraskevi);
        }

        private void CreateVardiaSavvato()
        {
            CreateVardia(SelectedEvdomada.Savvato);
        }

        private void CreateVardiaKyriaki()
        {
            CreateVardia(SelectedEvdomada.Kyriaki);
        }

        /// <summary>
        /// These plain setters let child components change the flags through a single-argument
        /// callback.
        /// </summary>
        private void SetIsSelectAllEnabled(bool value)
        {
            IsSelectAllEnabled = value;
        }

        private void SetIsMoniTopothetisiEnabled(bool value)
        {
            IsMoniTopothetisiEnabled = value;
        }

        private void HandleApokrypsiTopothetimenonEnabled(bool val)
        {
            OnApokrypsiTopothetimenonEnabled(val);
        }

        private void HandleSelectedErgazomenoiChanged(List<ErgazomenosForVardiesDto> ergazomenoi)
        {
            OnSelectedErgazomenoiChanged(ergazomenoi);
        }

        /// <summary>
        /// This is a hard cast. Any object that is not an ErgazomenoiListForVardiologio throws
        /// InvalidCastException, while null passes through and leaves the field null.
        /// </summary>
        private void SetErgazomenoiListComponent(object value)
        {
            ErgazomenoiListComponent = (ErgazomenoiListForVardiologio)value;
        }

        /// <summary>
        /// The upper bound is exclusive. A cell starting 6 days and 23 hours after Deftera counts
        /// as in the week, while one starting exactly 7 days after Deftera belongs to the next
        /// week.
        /// </summary>
        private bool IsKeliInSelectedEvdomada(KeliVardiasVm x)
        {
            // A cell counts as belonging to the selected week when it starts on or after
            // SelectedEvdomada.Deftera and before the Monday that follows.
            return x.Dto.Apo >= SelectedEvdomada.Deftera && x.Dto.Apo < SelectedEvdomada.Deftera.AddDays(7);
        }

        /// <summary>
        /// Both values are reset together. RenderAddVardiaForm reads
        /// SelectedVardiaCreationDate.Value, so the form must not render after the date is cleared.
        /// </summary>
        private void CancelVardiaCreation()
        {
            IsCreatingVardia = false;
            SelectedVardiaCreationDate = null;
        }

        private void RenderAddVardiaForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AddVardiaForm>(437);
            // Reading .Value throws InvalidOperationException if no creation date is set, so the
            // form may only render while SelectedVardiaCreationDate has a value.
            builder.AddAttribute(438, "HmeraVardias", SelectedVardiaCreationDate.Value);
            // With no schedule selected, OrarioId is passed as null instead of throwing.
            builder.AddAttribute(439, "OrarioId", SelectedOrario?.Id);
            // The form's created KeliVardiasDto is handed straight to OnVardiaCreated, which
            // decides how it joins the roster.
            builder.AddAttribute(440, "VardiaCreated", EventCallback.Factory.Create<KeliVardiasDto>(this, (KeliVardiasDto kv) => OnVardiaCreated(kv)));
            builder.CloseComponent();
        }

        private void CloseErrorsModal()
        {
            // Clears the flag that the footer's errors button sets, which closes the errors modal.
            IsModalErrorsOpen = false;
        }

        private void RenderErrorsModalContent(RenderTreeBuilder builder)
        {
            builder.OpenElement(447, "div");
            builder.AddAttribute(448, "class", "card my-0");
            builder.OpenElement(449, "div");
            builder.AddAttribute(450, "class", "card-body");
            // The table pages the in-memory Errors list on the client in pages of 25 rows, with
            // GetDataFromBackend off, and allows Excel export.
            builder.OpenComponent<EgDataTable<ErgazomenosMeImeraError>>(451);
            builder.AddAttribute(452, "Class", "table-rows-sm");
            builder.AddAttribute(453, "Pageable", true);
            builder.AddAttribute(454, "SelectedPageSize", 25);
            builder.AddAttribute(455, "GetDataFromBackend", false);
            builder.AddAttribute(456, "ExcelExportEnabled", true);
            // DateTime.Now.Ticks is read on each render, so the export file name changes with
            // time. Two exports only share a name if they are rendered in the same tick.
            builder.AddAttribute(457, "ExcelExportFileName", $"vardiologioErrors_{DateTime.Now.Ticks}");
            builder.AddAttribute(458, "GridObservableData", Errors);
            // There are three columns: employee with a navigation link, day, and message. Only the
            // first two use templates.
            builder.AddAttribute(459, "GridColumnsFragment", (RenderFragment)(columnsBuilder =>
            {
                columnsBuilder.OpenComponent<GridColumn>(460);
                columnsBuilder.AddAttribute(461, "Title", "Εργαζόμενος");
                columnsBuilder.AddAttribute(462, "Field", "ErgazomenosDescription");
                columnsBuilder.AddAttribute(463, "Template", (RenderFragment<object>)(context => templateBuilder =>
                {
                    // The as-cast gives null for any row that is not an ErgazomenosMeImeraError,
                    // and reading ErgazomenosId would then throw. Every item in Errors must
                    // therefore be of that type.
                    var error = context as ErgazomenosMeImeraError;
                    templateBuilder.OpenComponent<ErgazomenosNavigation>(464);
                    templateBuilder.AddAttribute(465, "ErgazomenosId", error.ErgazomenosId);
                    templateBuilder.AddAttribute(466, "Text", error.ErgazomenosDescription);
                    templateBuilder.CloseComponent();
                }));
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(468);
                columnsBuilder.AddAttribute(469, "Title", "Ημέρα");
                columnsBuilder.AddAttribute(470, "Field", "Imera");
                columnsBuilder.AddAttribute(471, "Template", (RenderFragment<object>)(context => templateBuilder =>
                {
                    var error = context as ErgazomenosMeImeraError;
                    // Imera is nullable, so a row without a day renders no text. Otherwise the "D"
                    // format prints the long date pattern of the current culture.
                    templateBuilder.AddContent(472, error.Imera?.ToString("D"));
                }));
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(474);
                columnsBuilder.AddAttribute(475, "Title", "Μήνυμα");
                // With no template, the message column shows the ErrorMessage field value as plain
                // text.
                columnsBuilder.AddAttribute(476, "Field", "ErrorMessage");
                columnsBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void CloseWarningsModal()
        {
            // Clears the flag that the footer's warnings button sets.
            IsModalWarningsOpen = false;
        }
    }
}
