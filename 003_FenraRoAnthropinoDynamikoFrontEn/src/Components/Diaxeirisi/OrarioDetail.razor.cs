/*
 * Edits one schedule record (an OrarioDetailDto) and its rows, building the Blazor render tree by
 * hand instead of from markup. OnInitializedAsync loads the record by route id, or keeps a blank
 * model for a new one. It wraps each OrarioVardiaDto in a VardiaOrariouVm and fills the combo-box
 * option lists from three enums. The render methods bind inputs either to Model or to the row
 * wrappers, and RenderComboBox and RenderSwitch wrap the Telerik components. OnSaveClicked
 * validates, creates or updates through OrarioHttpService, rebuilds the wrappers, clears the
 * cached pairs and, after a create, navigates to the new id. Vardies and Model.Vardies must stay
 * in step, so adding and deleting rows change both lists.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
    /// <summary>
    /// The route constraint means the id segment must parse as an int, and [Authorize] limits the
    /// page to authenticated users.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    [Authorize]
    [Route("/Diaxeirisi/Orario/{OrarioId:int}/")]
    public class OrarioDetail : ComponentBase
    {
        /// <summary>
        /// A value of 0 or less makes OnInitializedAsync skip loading, and the later save goes
        /// through Create instead of Update.
        /// </summary>
        [Parameter] public int OrarioId { get; set; } = 0;
        [Inject] public OrarioHttpService _orarioHttpService { get; set; } = default!;
        [Inject] public NavigationManager _navManager { get; set; } = default!;
        [Inject] public IToaster _toaster { get; set; } = default!;
        [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; } = default!;
        /// <summary>
        /// Starts as an empty DTO so the render tree can read its fields before the load finishes;
        /// it is replaced after the load and again after every save.
        /// </summary>
        public OrarioDetailDto Model { get; set; } = new OrarioDetailDto();
        /// <summary>
        /// This and the next two lists are assigned only at the end of OnInitializedAsync, after
        /// the awaited load, so a render during that await sees them unset.
        /// </summary>
        public List<Pair<int, string>> EidiOrariou { get; set; } = default!;
        public List<Pair<int, string>> ImeresApasxolisis { get; set; } = default!;
        public List<Pair<int, string>> TropoiLeitourgiasGiaAdeiesmetavallomenou { get; set; } = default!;
        /// <summary>
        /// Row wrappers shown in the table; CreateVardia and DeleteVardia change this list and
        /// Model.Vardies together so the saved DTO matches what is displayed.
        /// </summary>
        public IList<VardiaOrariouVm> Vardies { get; set; } = new List<VardiaOrariouVm>();
        /// <summary>
        /// Set by a row's delete button; while it is non-null the ConfirmationDialog is visible,
        /// and both confirm and cancel clear it.
        /// </summary>
        public VardiaOrariouVm? VardiaToDelete { get; set; }
        public bool IsAddButtonVisible => Model != null;
        /// <summary>
        /// Bridges the int Key of the combo-box pairs to the enum on the model by casting; for
        /// example, picking the pair with Key 2 stores (EidosOrariou)2.
        /// </summary>
        public int SelectedEidosOrariou
        {
            get { return (int)Model.EidosOrariou; }
            set { Model.EidosOrariou = (EidosOrariou)value; }
        }
        public int SelectedImeresApasxolisis
        {
            get { return (int)Model.ImeresApasxolisisOrariou; }
            set { Model.ImeresApasxolisisOrariou = (ImeresApasxolisisOrariou)value; }
        }
        /// <summary>
        /// Nullable so that the combo box's clear button can set the model field to null, which
        /// OnSaveClicked rejects when the schedule is Metavallomeno.
        /// </summary>
        public int? SelectedTroposLeitourgiasMetavallomenouGiaAdeies
        {
            get
            {
                return (int?)Model.TroposLeitourgiasMetavallomenouGiaAdeies;
            }
            set
            {
                Model.TroposLeitourgiasMetavallomenouGiaAdeies = (TroposLeitourgiasMetavallomenouOrariouGiaAdeies?)value;
            }
        }
        /// <summary>
        /// Text bridge for TimeInput: the getter formats the stored minutes through DateTimeHelper,
        /// and the setter parses the typed text back to minutes through UIUtils.
        /// </summary>
        public string LeptaEvdomadiaiosPerigrafi
        {
            get
            {
                return DateTimeHelper.MinutesToTimeFormat(Model.LeptaEvdomadiaios, false, true);
            }
            set
            {
                Model.LeptaEvdomadiaios = UIUtils.MinutesFromTimeFormat(value);
            }
        }
        /// <summary>
        /// Same text-to-minutes bridge as above, applied to the full-week payroll minutes field.
        /// </summary>
        public string DiarkeiPlirousEvdomadasMisthodosiasPerigrafi
        {
            get
            {
                return DateTimeHelper.MinutesToTimeFormat(Model.LeptaPlirousOrariouEvdomadasMisthodosias, false, true);
            }
            set
            {
                Model.LeptaPlirousOrariouEvdomadasMisthodosias = UIUtils.MinutesFromTimeFormat(value);
            }
        }

        /// <summary>
        /// Both branches assign the same CalculateLeptaEvdomadiaiosFromVardia result and differ
        /// only in the target field. The argument is matched exactly, so any other string changes
        /// nothing, and the shown render code passes only "LeptaEvdomadiaios".
        /// </summary>
        public void OnCalculateDiarkeiaClicked(string propertyToUpdate)
        {
            if (propertyToUpdate == "LeptaEvdomadiaios") {
                Model.LeptaEvdomadiaios = Model.CalculateLeptaEvdomadiaiosFromVardia();
            }
            if (propertyToUpdate == "LeptaPlirousOrariouEvdomadasMisthodosias") {
                Model.LeptaPlirousOrariouEvdomadasMisthodosias = Model.CalculateLeptaEvdomadiaiosFromVardia();
            }
        }

        /// <summary>
        /// For an existing id the service result replaces the blank Model; otherwise the blank
        /// model gets an empty row list so the row table renders and rows can be added.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (OrarioId > 0) {
                Model = await _orarioHttpService.GetById(OrarioId);
            } else {
                Model.Vardies = new List<OrarioVardiaDto>();
            }

            // The null-conditional count is false for a null or empty list, so in that case the
            // wrapper list keeps its initial empty instance.
            if (Model?.Vardies?.Count > 0) {
                Vardies = Model.Vardies.Select(v => new VardiaOrariouVm(v, Model)).ToList();
            }

            EidiOrariou = EnumHelper.GetDescriptionsList<EidosOrariou>();
            ImeresApasxolisis = EnumHelper.GetDescriptionsList<ImeresApasxolisisOrariou>();
            TropoiLeitourgiasGiaAdeiesmetavallomenou = EnumHelper.GetDescriptionsList<TroposLeitourgiasMetavallomenouOrariouGiaAdeies>();
        }

        /// <summary>
        /// Runs the checks in order and returns after the first failing one with an error toast,
        /// before any request is sent.
        /// </summary>
        public async Task OnSaveClicked()
        {
            // Computed before the service call replaces Model, because the returned model's Id is
            // what the navigation below uses.
            bool isNew = Model?.Id == 0;
            // For example, a weekly duration entered as 0 minutes, or a payroll duration left at
            // 0, stops the save here.
            if (Model.LeptaPlirousOrariouEvdomadasMisthodosias <= 0 || Model.LeptaEvdomadiaios <= 0)
            {
                _toaster.Error("Η ΔΙΑΡΚΕΙΑ ΕΒΔΟΜΑΔΙΑΙΩΣ και ΔΙΑΡΚΕΙΑ ΕΒΔΟΜΑΔΙΑΙΩΣ ΠΛΗΡΟΥΣ ΩΡΑΡΙΟΥ ΓΙΑ ΜΙΣΘΟΔΟΣΙΑ πρέπει να ειναι συμπληρωμένες και > 0.");
                return;
            }
            // The leave-mode field is required only for Metavallomeno schedules; other kinds may
            // save it as null.
            if (Model.EidosOrariou == EidosOrariou.Metavallomeno)
            {
                if (Model.TroposLeitourgiasMetavallomenouGiaAdeies == null)
                {
                    _toaster.Error("O Τρόπος Λειτουργίας για Άδειες είναι υποχρεωτικός.");
                    return;
                }
            }

            // The response becomes the bound model, so every input from here on reads and writes
            // the returned object instead of the one that was sent.
            Model = isNew ? await _orarioHttpService.Create(Model) : (await _orarioHttpService.Update(Model));

            // Rebuilds the wrappers around the returned row DTOs so that row edits reach the new
            // Model.Vardies rather than the replaced list.
            if (Model.Vardies?.Count > 0) {
                Vardies = Model.Vardies.Select(v => new VardiaOrariouVm(v, Model)).ToList();
            }

            // Called after every successful save, new or existing, so cached schedule pairs are
            // dropped once this record changes.
            PairsHttpService.ClearCachedOraria();
            // Only a create changes the URL, moving it from the 0 id to the new Id; an update
            // stays on the current page.
            if (isNew) {
                _navManager.NavigateTo($"/Diaxeirisi/Orario/{Model.Id}", forceLoad: false, replace: false);
            }
        }

        /// <summary>
        /// The new DTO carries Model.Id, which is 0 for a record not yet saved. It goes into both
        /// lists, so the table shows it and the next save sends it.
        /// </summary>
        private void CreateVardia()
        {
            if (Model.Vardies == null) {
                Model.Vardies = new List<OrarioVardiaDto>();
            }

            VardiaOrariouVm vm = new VardiaOrariouVm(new OrarioVardiaDto { OrarioId = Model.Id }, Model);

            Model.Vardies.Add(vm.Dto);
            Vardies.Add(vm);
        }

        /// <summary>
        /// Invoked by the dialog's OnConfirm. It removes the wrapper's DTO from the model list and
        /// the wrapper from the table, then clears the selection, which hides the dialog.
        /// </summary>
        private void DeleteVardia()
        {
            if (VardiaToDelete != null) {
                Model.Vardies.Remove(VardiaToDelete.Dto);
                Vardies.Remove(VardiaToDelete);
                VardiaToDelete = null;
            }
        }

        /// <summary>
        /// Sequence numbers are fixed per code position so the diff can match frames between
        /// renders. Each helper is called inside OpenRegion, which gives it its own sequence space,
        /// so every helper can start again at 0.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header gradient-header d-flex py-1");
            builder.OpenElement(4, "h4");
            builder.AddAttribute(5, "class", "card-title mr-auto my-auto");
            builder.AddMarkupContent(6, "<i class=\"ft-home mr-1\"></i>Επεξεργασία Ωραρίου : ");
            builder.AddContent(7, Model.Perigrafi);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "card-body");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "row");
            builder.AddMarkupContent(12, "<div class=\"col-12\"><h6 class=\"taldevel-underlined-panel-header mt-1\"><span>Βασικά Στοιχεία</span></h6></div>");

            builder.OpenRegion(13);
            RenderBasikaStoixeia(builder);
            builder.CloseRegion();

            // Shows exactly one side panel, chosen by schedule kind; any other EidosOrariou value
            // renders neither panel.
            if (Model.EidosOrariou == EidosOrariou.Stathero) {
                builder.OpenRegion(14);
                RenderAnalysiOrariou(builder);
                builder.CloseRegion();
            } else if (Model.EidosOrariou == EidosOrariou.Metavallomeno) {
                builder.OpenRegion(15);
                RenderEpilogesMetavallomenou(builder);
                builder.CloseRegion();
            }
            builder.CloseElement();

            // The row table appears only when the model has a row list, which a loaded DTO may
            // lack.
            if (Model != null && Model.Vardies != null) {
                builder.OpenRegion(16);
                RenderVardies(builder);
                builder.CloseRegion();
            }
            builder.CloseElement();

            builder.OpenRegion(17);
            RenderFooter(builder);
            builder.CloseRegion();
            builder.CloseElement();

            // The dialog is always part of the tree; its Visible attribute follows VardiaToDelete,
            // so setting that field and re-rendering is enough to open it.
            builder.OpenComponent<ConfirmationDialog>(18);
            builder.AddAttribute(19, "OnConfirm", EventCallback.Factory.Create(this, DeleteVardia));
            builder.AddAttribute(20, "Visible", VardiaToDelete != null);
            // Cancelling only clears the selection, which closes the dialog without touching
            // either list.
            builder.AddAttribute(21, "OnCancel", EventCallback.Factory.Create(this, (object? _) => VardiaToDelete = null));
            builder.AddAttribute(22, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε τη βάρδια;");
            builder.AddAttribute(23, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }

        /// <summary>
        /// Renders the description, the two enum combo boxes, the two weekly duration inputs and
        /// the Πλήρες Ωράριο switch into the "row" div opened by BuildRenderTree.
        /// </summary>
        private void RenderBasikaStoixeia(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "form-group row");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-12");
            builder.AddMarkupContent(6, "<label>Περιγράφη Ωραρίου</label>");
            builder.OpenElement(7, "input");
            builder.AddAttribute(8, "class", "form-control");
            builder.AddAttribute(9, "type", "text");
            // The value is formatted into the attribute and written back on the change event,
            // which fires when the input loses focus rather than on every keystroke.
            // SetUpdatesAttributeName tells the renderer that this binding updates the "value"
            // attribute.
            builder.AddAttribute(10, "value", BindConverter.FormatValue(Model.Perigrafi));
            builder.AddAttribute(11, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Model.Perigrafi = value, Model.Perigrafi));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "col-md-6 mt-1");
            builder.AddMarkupContent(14, "<label>Είδος Ωραρίου</label>");
            // The getter and setter lambdas go through SelectedEidosOrariou, so the combo box
            // works with ints while the model keeps the enum; changing the kind re-renders the
            // side panel.
            RenderComboBox(builder, 15, EidiOrariou, SelectedEidosOrariou, value => SelectedEidosOrariou = value, () => SelectedEidosOrariou);
            builder.CloseElement();

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "col-md-6 mt-1");
            builder.AddMarkupContent(18, "<label>Ημέρες Απασχόλησης</label>");
            RenderComboBox(builder, 19, ImeresApasxolisis, SelectedImeresApasxolisis, value => SelectedImeresApasxolisis = value, () => SelectedImeresApasxolisis);
            builder.CloseElement();

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "col");

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "row");
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "col-md-12 mt-1");
            builder.AddMarkupContent(26, "<label>Διάρκεια Εβδομαδιαίως (Προσωπικό & Μισθοδοσία)</label>");
            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "input-group mb-0");
            builder.OpenComponent<TimeInput>(29);
            builder.AddAttribute(30, "AllowOver24Hours", true);
            builder.AddAttribute(31, "Value", LeptaEvdomadiaiosPerigrafi);
            builder.AddAttribute(32, "ValueChanged", EventCallback.Factory.Create<string>(this, value => LeptaEvdomadiaiosPerigrafi = value));
            builder.CloseComponent();
            // The recalculate button is offered only when rows exist and the schedule is Stathero,
            // since it derives the weekly minutes from the rows.
            if (Vardies.Any() && Model?.EidosOrariou == EidosOrariou.Stathero) {
                builder.OpenElement(33, "div");
                builder.AddAttribute(34, "class", "input-group-append");
                builder.OpenElement(35, "button");
                builder.AddAttribute(36, "title", "Ενημέρωση από Βάρδια");
                builder.AddAttribute(37, "class", "btn btn-primary m-0");
                builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnCalculateDiarkeiaClicked("LeptaEvdomadiaios")));
                builder.AddMarkupContent(39, "<i class=\"fas fa-sync\"></i> Ενημέρωση Πεδίου Από Βάρδιες");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "row");
            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "col-md-4 mt-3");
            builder.AddMarkupContent(44, "<label>Πλήρες Ωράριο</label>");
            // The switch writes straight to Model.PliresOrario, with no conversion in between.
            RenderSwitch(builder, 45, Model.PliresOrario, value => Model.PliresOrario = value, () => Model.PliresOrario);
            builder.CloseElement();
            builder.OpenElement(46, "div");
            builder.AddAttribute(47, "class", "col-md-8 mt-1");
            builder.AddMarkupContent(48, "<label>Διάρκεια Εβδομαδιαίως Πλήρους Ωραριου Για Μισθοδοσία</label>");
            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "class", "input-group mb-0");
            builder.OpenComponent<TimeInput>(51);
            // The model's IsCustomLeptaFieldsDisabledForEdit flag decides whether this payroll
            // duration can be typed.
            builder.AddAttribute(52, "Disabled", Model.IsCustomLeptaFieldsDisabledForEdit);
            builder.AddAttribute(53, "AllowOver24Hours", true);
            builder.AddAttribute(54, "Value", DiarkeiPlirousEvdomadasMisthodosiasPerigrafi);
            builder.AddAttribute(55, "ValueChanged", EventCallback.Factory.Create<string>(this, value => DiarkeiPlirousEvdomadasMisthodosiasPerigrafi = value));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void RenderAnalysiOrariou(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md-4");
            builder.OpenComponent<EgFieldSet>(2);
            builder.AddAttribute(3, "Label", "Ανάλυση Ωραρίου");
            // The fragment is a lambda that runs when EgFieldSet renders its content and uses its
            // own builder, so its sequence numbers start at 0 independently of the outer tree.
            builder.AddAttribute(4, "Content", (RenderFragment)(content =>
            {
                content.OpenElement(0, "div");
                content.AddAttribute(1, "class", "d-flex flex-column");
                content.OpenElement(2, "div");
                content.OpenElement(3, "ul");
                // Inside the loop the same sequence numbers repeat for every entry, and the diff
                // pairs the list items by their order.
                foreach (KeyValuePair<string, string> vardia in Model.VardiesDictionary) {
                    content.OpenElement(4, "li");
                    content.AddContent(5, vardia.Key);
                    content.AddContent(6, " : ");
                    content.AddContent(7, vardia.Value);
                    content.CloseElement();
                }
                content.CloseElement();
                content.CloseElement();
                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void RenderEpilogesMetavallomenou(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md-4");
            builder.OpenComponent<EgFieldSet>(2);
            builder.AddAttribute(3, "Label", "Επιλογές Μεταβαλλόμενου Ωραρίου");
            builder.AddAttribute(4, "Content", (RenderFragment)(content =>
            {
                content.OpenElement(0, "div");
                content.AddAttribute(1, "class", "d-flex flex-column");

                content.OpenElement(2, "div");
                content.AddAttribute(3, "class", "form-group");
                content.AddMarkupContent(4, "<label>Τρόπος Λειτουργίας για Άδειες</label>");
                // TValue is int? here, so clearing the selection produces null instead of a
                // default enum value.
                RenderComboBox(content, 5, TropoiLeitourgiasGiaAdeiesmetavallomenou, SelectedTroposLeitourgiasMetavallomenouGiaAdeies,
                    value => SelectedTroposLeitourgiasMetavallomenouGiaAdeies = value, () => SelectedTroposLeitourgiasMetavallomenouGiaAdeies);
                content.CloseElement();

                content.OpenElement(6, "div");
                content.AddAttribute(7, "class", "form-group");
                content.AddMarkupContent(8, "<label>Επιτρέπεται παραπάνω από μία Ανάθεση σε Βάρδια ανα ημέρα</label>");
                RenderSwitch(content, 9, Model.EpitrepetaiParapanwApoMiaAnathesiVardiasImerisios,
                    value => Model.EpitrepetaiParapanwApoMiaAnathesiVardiasImerisios = value, () => Model.EpitrepetaiParapanwApoMiaAnathesiVardiasImerisios);
                content.CloseElement();

                content.OpenElement(10, "div");
                content.AddAttribute(11, "class", "form-group");
                content.AddMarkupContent(12, "<label>Μέγιστες Ώρες Ημερησίως</label>");
                content.OpenElement(13, "input");
                content.AddAttribute(14, "type", "number");
                content.AddAttribute(15, "class", "form-control");
                // Formatting and parsing both use the invariant culture, so decimals use '.'
                // whatever the browser locale is; an empty box binds null to the nullable field.
                content.AddAttribute(16, "value", BindConverter.FormatValue(Model.MaxOresErgasiasImerisios, CultureInfo.InvariantCulture));
                content.AddAttribute(17, "onchange", EventCallback.Factory.CreateBinder(this, (decimal? value) => Model.MaxOresErgasiasImerisios = value, Model.MaxOresErgasiasImerisios, CultureInfo.InvariantCulture));
                content.SetUpdatesAttributeName("value");
                content.CloseElement();
                content.CloseElement();

                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Renders the rows table, with a header add button and one row per wrapper, followed by
        /// warnings that depend on the start times of the rows.
        /// </summary>
        private void RenderVardies(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "form-group");
            builder.AddMarkupContent(2, "<h6 class=\"taldevel-underlined-panel-header mt-1\"><span>Βάρδιες Ωραρίου</span></h6>");
            builder.OpenElement(3, "table");
            builder.AddAttribute(4, "class", "table table-bordered table-striped table-sm");
            builder.AddAttribute(5, "style", "text-align:center");

            builder.OpenElement(6, "thead");
            builder.OpenElement(7, "tr");
            builder.AddMarkupContent(8, "<th>Περιγραφή</th>"
                + "<th>Δευτέρα</th>"
                + "<th>Τρίτη</th>"
                + "<th>Τετάρτη</th>"
                + "<th>Πέμπτη</th>"
                + "<th>Παρασκευή</th>"
                + "<th style=\"color: cornflowerblue\">Σάββατο</th>"
                + "<th style=\"color: firebrick\">Κυριακή</th>"
                + "<th width=\"150\">Ώρα Έναρξης</th>");
            builder.OpenElement(9, "th");
            builder.AddAttribute(10, "class", "text-break");
            builder.AddAttribute(11, "width", "150");
            builder.AddMarkupContent(12, "Διάρκεια ");
            // The duration column is labelled weekly when the model reports IsEleftheroOrario and
            // daily otherwise, matching the warning text added below.
            builder.AddContent(13, Model.IsEleftheroOrario() ? "Εβδομαδιαίως" : "Ημερησίως");
            builder.AddMarkupContent(14, " (ΩΡ:ΛΕ)");
            builder.CloseElement();
            builder.AddMarkupContent(15, "<th width=\"150\">Ώρα Λήξης</th>");
            builder.OpenElement(16, "th");
            // Because Model is assigned non-null from construction onwards, the add button shows
            // unless a service call has returned null.
            if (IsAddButtonVisible) {
                builder.OpenElement(17, "button");
                builder.AddAttribute(18, "class", "btn btn-outline-success m-0");
                builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CreateVardia));
                builder.AddMarkupContent(20, "<i class=\"fas fa-plus\"></i>");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(21, "tbody");
            // Each row goes into region 22 so that RenderVardiaRow's sequences start at 0. No keys
            // are set, so rows are matched by position when one is removed from the middle.
            foreach (VardiaOrariouVm vardia in Vardies) {
                builder.OpenRegion(22);
                RenderVardiaRow(builder, vardia);
                builder.CloseRegion();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The first warning explains that in free schedules the row duration counts weekly
            // minutes.
            if (Model.IsEleftheroOrario()) {
                builder.AddMarkupContent(23, "<div class=\"alert alert-warning d-flex align-items-center\" role=\"alert\"><i class=\"fas fa-exclamation-circle fa-2x mr-1\"></i>"
                    + "<span>Στα Σταθερά Ωράρια των οποίων οι Βάρδιες <b>δεν έχουν Ώρα Έναρξης (ελεύθερα)</b>, η Διάρκεια αναφέρεται στο <b>σύνολο των λεπτών Εβδομαδιαίως.</b>.</span></div>");
            }
            // The second warning appears when some rows lack a start time and the model does not
            // accept the set as a valid free schedule.
            if (Model.HasVardiaXorisOraEnarxis() && !Model.IsValidEleftheroOrario()) {
                builder.AddMarkupContent(24, "<div class=\"alert alert-warning d-flex align-items-center\" role=\"alert\"><i class=\"fas fa-exclamation-circle fa-2x mr-1\"></i>"
                    + "<span>Δεν επιτρέπεται να υπάρχουν βάρδιες <b>χωρίς Ώρα Έναρξης</b> μαζί με Βάρδιες <b>με Ώρα Έναρξης</b> στο ίδιο Ωράριο.</span></div>");
            }
        }

        /// <summary>
        /// Renders one editable table row, writing every edit to the wrapper, which in turn updates
        /// its DTO.
        /// </summary>
        private void RenderVardiaRow(RenderTreeBuilder builder, VardiaOrariouVm vardia)
        {
            builder.OpenElement(0, "tr");

            builder.OpenElement(1, "td");
            builder.OpenElement(2, "input");
            builder.AddAttribute(3, "class", "form-control");
            builder.AddAttribute(4, "type", "text");
            // The description is bound to the DTO directly, not through a wrapper property.
            builder.AddAttribute(5, "value", BindConverter.FormatValue(vardia.Dto.Perigrafi));
            builder.AddAttribute(6, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => vardia.Dto.Perigrafi = value, vardia.Dto.Perigrafi));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            // Each weekday switch gets its own outer sequence from 7 to 13, and RenderDayCell
            // wraps it in a region, so the seven cells do not clash even though they share inner
            // numbers.
            RenderDayCell(builder, 7, vardia.Deutera, value => vardia.Deutera = value, () => vardia.Deutera);
            RenderDayCell(builder, 8, vardia.Triti, value => vardia.Triti = value, () => vardia.Triti);
            RenderDayCell(builder, 9, vardia.Tetarti, value => vardia.Tetarti = value, () => vardia.Tetarti);
            RenderDayCell(builder, 10, vardia.Pempti, value => vardia.Pempti = value, () => vardia.Pempti);
            RenderDayCell(builder, 11, vardia.Paraskevi, value => vardia.Paraskevi = value, () => vardia.Paraskevi);
            RenderDayCell(builder, 12, vardia.Savvato, value => vardia.Savvato = value, () => vardia.Savvato);
            RenderDayCell(builder, 13, vardia.Kyriaki, value => vardia.Kyriaki = value, () => vardia.Kyriaki);

            builder.OpenElement(14, "td");
            builder.AddAttribute(15, "width", "150");
            builder.OpenComponent<TelerikTimePicker<DateTime?>>(16);
            builder.AddAttribute(17, "Format", "HH:mm");
            // The picker works with DateTime?, so the wrapper exposes the start time as
            // OraEnarxisDateTime; Format limits display and entry to hours and minutes.
            builder.AddAttribute(18, "Value", vardia.OraEnarxisDateTime);
            builder.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => vardia.OraEnarxisDateTime = value));
            // The expression identifies the bound property to the Telerik component for its
            // validation support.
            builder.AddAttribute(20, "ValueExpression", (Expression<Func<DateTime?>>)(() => vardia.OraEnarxisDateTime));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(21, "td");
            builder.AddAttribute(22, "width", "150");
            builder.OpenComponent<TimeInput>(23);
            builder.AddAttribute(24, "AllowOver24Hours", true);
            // Duration is edited as text through the wrapper's DiarkeiaPerigrafi, and
            // AllowOver24Hours lets a single value exceed a day, as weekly totals can.
            builder.AddAttribute(25, "Value", vardia.DiarkeiaPerigrafi);
            builder.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<string>(this, value => vardia.DiarkeiaPerigrafi = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(27, "td");
            builder.AddAttribute(28, "width", "120");
            // The end time is read-only; when the wrapper has no value, a dash icon is shown in
            // its place.
            if (vardia.OraLixisDateTime.HasValue) {
                builder.OpenElement(29, "span");
                builder.AddAttribute(30, "class", "p-1");
                builder.AddContent(31, vardia.OraLixisDateTime.Value.ToString("HH:mm"));
                builder.CloseElement();
            } else {
                builder.AddMarkupContent(32, "<span><i class=\"fas fa-minus\"></i></span>");
            }
            builder.CloseElement();

            builder.OpenElement(33, "td");
            builder.OpenElement(34, "button");
            builder.AddAttribute(35, "class", "btn btn btn-outline-danger m-0");
            // Clicking only selects the row for deletion; removal waits for confirmation in the
            // dialog.
            builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => VardiaToDelete = vardia));
            builder.AddMarkupContent(37, "<i class=\"fas fa-trash-alt\"></i>");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Puts one switch in a table cell with Ναι and Όχι labels; the region lets each call reuse
        /// the same inner sequence numbers.
        /// </summary>
        private void RenderDayCell(RenderTreeBuilder builder, int sequence, bool value, Action<bool> onValueChanged, Expression<Func<bool>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "td");
            RenderSwitch(builder, 1, value, onValueChanged, valueExpression, "Ναι", "Όχι");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The save button's EventCallback awaits OnSaveClicked and re-renders when the task ends,
        /// so the rebuilt rows and the new title appear. The NavLink returns to the list without
        /// saving.
        /// </summary>
        private void RenderFooter(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card-footer d-flex flex-wrap align-items-center justify-content-center mt-2");
            builder.OpenElement(2, "button");
            builder.AddAttribute(3, "class", "btn btn-primary mr-1 px-3 mb-0");
            builder.AddAttribute(4, "type", "button");
            builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
            builder.AddMarkupContent(6, "<i class=\"far fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ");
            builder.CloseElement();
            builder.OpenComponent<NavLink>(7);
            builder.AddAttribute(8, "class", "btn btn-warning px-3 mb-0");
            builder.AddAttribute(9, "href", "/diaxeirisi/Orario");
            builder.AddAttribute(10, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(0, "<i class=\"fas fa-arrow-circle-left\"></i> ΕΠΙΣΤΡΟΦΗ")));
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Generic over the bound type, so the same helper serves both int and int? fields. "Value"
        /// and "Key" name the Pair properties used for the shown text and the selected value, and
        /// the filter matches text anywhere in the label.
        /// </summary>
        private void RenderComboBox<TValue>(RenderTreeBuilder builder, int sequence, List<Pair<int, string>> data, TValue value, Action<TValue> onValueChanged, Expression<Func<TValue>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, TValue>>(0);
            builder.AddAttribute(1, "Class", "w-100");
            builder.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(3, "Data", data);
            builder.AddAttribute(4, "TextField", "Value");
            builder.AddAttribute(5, "ValueField", "Key");
            builder.AddAttribute(6, "Placeholder", "Επιλογή...");
            builder.AddAttribute(7, "Filterable", true);
            builder.AddAttribute(8, "ClearButton", true);
            builder.AddAttribute(9, "Value", value);
            // Wrapping the Action in an EventCallback bound to this component makes Blazor
            // re-render the page after each selection, which is what switches the side panels.
            builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create(this, onValueChanged));
            builder.AddAttribute(11, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// The on and off labels are added only when onLabel is given; offLabel is passed as it is,
        /// even if null.
        /// </summary>
        private void RenderSwitch(RenderTreeBuilder builder, int sequence, bool value, Action<bool> onValueChanged, Expression<Func<bool>> valueExpression, string? onLabel = null, string? offLabel = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikSwitch<bool>>(0);
            if (onLabel != null) {
                builder.AddAttribute(1, "OnLabel", onLabel);
                builder.AddAttribute(2, "OffLabel", offLabel);
            }
            builder.AddAttribute(3, "Value", value);
            builder.AddAttribute(4, "ValueChanged", EventCallback.Factory.Create(this, onValueChanged));
            builder.AddAttribute(5, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }
    }
}
