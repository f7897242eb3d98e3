/*
 * Blazor form that creates or edits one step record for an employee's Dayk entry, with its grant
 * date, time-allowance percentage and personal difference. A DaykErgazomenosMistKlimakioId of zero
 * means create mode: a fresh Model is tied to the two parent ids and three cascading combo boxes
 * (education category, step table, step) plus a switch are shown. Any other id means edit mode:
 * the record is fetched through DaykHttpService, its lists are preloaded, and the step appears
 * only as read-only text. A category choice reloads tables through PinakesKlimakionHttpService,
 * and a table choice reloads steps through MisthologioHttpService; each upstream change clears the
 * selections below it. Saving creates or updates depending on Model.Id and notifies the parent
 * only on success.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk
{
    [Layout(typeof(LayoutChooser))]
    public class DaykKlimakioDetail : ComponentBase
    {
        /// <summary>
        /// Copied into the Model only in create mode; in edit mode the loaded record supplies its
        /// own value.
        /// </summary>
        [Parameter]
        public int ErgazomenosId { get; set; }
        /// <summary>
        /// Like ErgazomenosId, used only to seed a new Model.
        /// </summary>
        [Parameter]
        public int DaykErgazomenosId { get; set; }
        /// <summary>
        /// Zero selects create mode, both when loading and when choosing which controls
        /// BuildRenderTree emits; any other value is the id of the record to fetch.
        /// </summary>
        [Parameter]
        public int DaykErgazomenosMistKlimakioId { get; set; }
        /// <summary>
        /// Raised only after the create or update call reports success.
        /// </summary>
        [Parameter]
        public EventCallback OnKlimakioDaykSaved { get; set; }
        [Inject]
        private DaykHttpService DaykHttpService { get; set; } = default!;
        [Inject]
        public PinakesKlimakionHttpService PinakesKlimakionHttpService { get; set; } = default!;
        [Inject]
        public MisthologioHttpService MisthologioHttpService { get; set; } = default!;

        // MODELS
        private DaykErgazomenosMistKlimakioXronoepidomaDto Model { get; set; } = default!;

        // COLLECTIONS
        private List<Pair<int, string>> KatigoriesEkpaidefsis { get; set; } = default!;
        /// <summary>
        /// Unassigned until one of the Get methods below fills it, so in create mode it stays unset
        /// until a category is chosen.
        /// </summary>
        private List<PinakasKlimakionDto> PinakesKlimakionFiltered { get; set; } = default!;
        /// <summary>
        /// Filled by GetKlimakiaByPinakasKlimakio, or reset to empty when an upstream choice is
        /// cleared or changed.
        /// </summary>
        private List<KlimakioDto> KlimakiaFiltered { get; set; } = default!;

        protected override async Task OnInitializedAsync()
        {
            // Drops the entry whose key is 5 from the enum's description list, so that category
            // cannot be picked in the combo box.
            KatigoriesEkpaidefsis = EnumHelper.GetDescriptionsList<KatigoriaEkpaidefsis>().Where(ke => ke.Key != 5).ToList();
            // Create mode builds the Model locally with no server call, so the table and step
            // lists are not loaded here.
            if (DaykErgazomenosMistKlimakioId == 0)
            {
                Model = new DaykErgazomenosMistKlimakioXronoepidomaDto
                {
                    ErgazomenosId = this.ErgazomenosId,
                    DaykErgazomenosId = this.DaykErgazomenosId,
                };
            }
            else
            {
                // If the service yields null, Model stays null and BuildRenderTree renders
                // nothing.
                Model = (await DaykHttpService.GetDaykErgazomenosKlimakioByIdAsync(DaykErgazomenosMistKlimakioId))!;
                // Tables must load first: with no category this call clears PinakasKlimakionId, so
                // the next call then empties the step list and clears the step id instead of
                // querying.
                await GetPinakesKlimakionByKatigoriaEkpaidefsis();
                await GetKlimakiaByPinakasKlimakio();
            }

        }

        /// <summary>
        /// Model.Id decides the call: zero creates, anything else updates the same record.
        /// </summary>
        private async Task OnSaveClicked()
        {
            bool saved = false;
            if (Model.Id == 0)
            {
                saved = await DaykHttpService.CreateKlimakioDaykAsync(Model);
            }
            else
            {
                saved = await DaykHttpService.UpdateKlimakioDaykAsync(Model);
            }

            // On failure nothing is raised, so the form stays open with the user's edits intact.
            if (saved)
            {
                await OnKlimakioDaykSaved.InvokeAsync();
            }
        }

        /// <summary>
        /// Reads Model.KatigoriaEkpaidefsis, so it must run after that value is set; from the combo
        /// box this relies on ValueChanged having stored the new category before OnChange fires.
        /// </summary>
        private async Task GetPinakesKlimakionByKatigoriaEkpaidefsis()
        {
            // A length of 9999 asks for all matching tables in a single page.
            var request = new SubsetRequest
            {
                Length = 9999,
                Filters = new List<PropertyFilter>(),
            };
            if (Model.KatigoriaEkpaidefsis != null)
            {
                // The filter value is the enum's ToString(), which gives its member name rather
                // than its number.
                request.Filters.Add(new PropertyFilter(nameof(DaykErgazomenosMistKlimakioXronoepidomaDto.KatigoriaEkpaidefsis), Model.KatigoriaEkpaidefsis.ToString()));

                var pinakesSubset = await PinakesKlimakionHttpService.GetListSubset(request);
                // A null response leaves the previously loaded table list in place.
                if (pinakesSubset != null)
                {
                    PinakesKlimakionFiltered = pinakesSubset.Data.ToList();
                }
            }
            else
            {
                // With no category, every dependent list and id is reset so no stale table or step
                // can be saved.
                PinakesKlimakionFiltered = new List<PinakasKlimakionDto>();
                KlimakiaFiltered = new List<KlimakioDto>();
                Model.MisthologikoKlimakioId = null;
                Model.PinakasKlimakionId = null;
            }
        }

        /// <summary>
        /// Filters steps by Model.PinakasKlimakionId, so it depends on the table id having been
        /// stored first.
        /// </summary>
        private async Task GetKlimakiaByPinakasKlimakio()
        {
            if (Model.PinakasKlimakionId != null)
            {
                // Only the first 100 steps of the chosen table are requested; any beyond that are
                // not offered.
                var request = new SubsetRequest
                {
                    StartIndex = 0,
                    Length = 100,
                    Sorts = new List<PropertySort>(),
                    Filters = new List<PropertyFilter>
                    {
                        new PropertyFilter(nameof(DaykErgazomenosMistKlimakioXronoepidomaDto.PinakasKlimakionId), Model.PinakasKlimakionId.Value.ToString()),
                    }
                };
                var data = await MisthologioHttpService.GetSubset(request);
                // As with tables, a null response keeps the earlier step list.
                if (data != null)
                {
                    KlimakiaFiltered = data.Data.ToList();
                }
            }
            else
            {
                KlimakiaFiltered = new List<KlimakioDto>();
                Model.MisthologikoKlimakioId = null;
            }
        }

        /// <summary>
        /// The render tree is built by hand, so each sequence number must stay fixed for its
        /// position in this method. Blazor uses those numbers to match elements between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Nothing renders while the edited record is still loading.
            if (Model == null)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card-body");
            // The cascading selectors appear only when creating, so in edit mode the category,
            // table and step cannot be changed.
            if (DaykErgazomenosMistKlimakioId == 0)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "row form-group mb-2");

                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "col-md-3");
                builder.AddMarkupContent(6, "<label class=\"mb-1\">Κατηγορία Εκπαίδευσης</label>");
                builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(7);
                builder.AddAttribute(8, "Class", "w-100");
                builder.AddAttribute(9, "Filterable", true);
                builder.AddAttribute(10, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(11, "Data", KatigoriesEkpaidefsis);
                builder.AddAttribute(12, "ValueField", "Key");
                builder.AddAttribute(13, "TextField", "Value");
                builder.AddAttribute(14, "Placeholder", "Επιλογή Κατηγορίας Εκπαίδευσης");
                // After a committed selection, reloads the table list for the category that
                // ValueChanged stored.
                builder.AddAttribute(15, "OnChange", EventCallback.Factory.Create<object>(this, GetPinakesKlimakionByKatigoriaEkpaidefsis));
                builder.AddAttribute(16, "Value", (int?)Model.KatigoriaEkpaidefsis);
                // Only a real change of category clears the table, the step and the step list. For
                // example, switching from one category to another nulls both ids at once, while
                // reselecting the same category keeps them. The table list itself is replaced
                // later, by the OnChange reload.
                builder.AddAttribute(17, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => { if ((KatigoriaEkpaidefsis?)value != Model.KatigoriaEkpaidefsis) { Model.PinakasKlimakionId = null; Model.MisthologikoKlimakioId = null; KlimakiaFiltered = new List<KlimakioDto>(); } Model.KatigoriaEkpaidefsis = (KatigoriaEkpaidefsis?)value; }));
                // ValueExpression identifies the bound property to the component, alongside Value
                // and ValueChanged, for two-way binding.
                builder.AddAttribute(18, "ValueExpression", (Expression<Func<int?>>)(() => (int?)Model.KatigoriaEkpaidefsis));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "col-md-3");
                builder.AddMarkupContent(22, "<label class=\"mb-1\">Πίνακας Κλιμακίων</label>");
                builder.OpenComponent<TelerikComboBox<PinakasKlimakionDto, int?>>(23);
                builder.AddAttribute(24, "Class", "w-100");
                builder.AddAttribute(25, "Filterable", true);
                builder.AddAttribute(26, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(27, "Data", PinakesKlimakionFiltered);
                builder.AddAttribute(28, "ValueField", "Id");
                builder.AddAttribute(29, "TextField", "Perigrafi");
                builder.AddAttribute(30, "Placeholder", "Επιλογή Πίνακα Κλιμακίων");
                // A committed table choice reloads the step list for the new PinakasKlimakionId.
                builder.AddAttribute(31, "OnChange", EventCallback.Factory.Create<object>(this, GetKlimakiaByPinakasKlimakio));
                builder.AddAttribute(32, "Value", Model.PinakasKlimakionId);
                // Changing the table clears only the chosen step id; the stale step list is
                // replaced by the OnChange reload.
                builder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => { if (value != Model.PinakasKlimakionId) { Model.MisthologikoKlimakioId = null; } Model.PinakasKlimakionId = value; }));
                builder.AddAttribute(34, "ValueExpression", (Expression<Func<int?>>)(() => Model.PinakasKlimakionId));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(36, "div");
                builder.AddAttribute(37, "class", "col-md-3");
                builder.AddMarkupContent(38, "<label class=\"mb-1\">Κλιμάκιο</label>");
                builder.OpenComponent<TelerikComboBox<KlimakioDto, int?>>(39);
                builder.AddAttribute(40, "Class", "w-100");
                builder.AddAttribute(41, "Filterable", true);
                builder.AddAttribute(42, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(43, "Data", KlimakiaFiltered);
                builder.AddAttribute(44, "ValueField", "Id");
                builder.AddAttribute(45, "TextField", "Perigrafi");
                builder.AddAttribute(46, "Placeholder", "Επιλογή Κλιμακίου");
                builder.AddAttribute(47, "Value", Model.MisthologikoKlimakioId);
                builder.AddAttribute(48, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => { Model.MisthologikoKlimakioId = value; }));
                builder.AddAttribute(49, "ValueExpression", (Expression<Func<int?>>)(() => Model.MisthologikoKlimakioId));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(51, "div");
                builder.AddAttribute(52, "class", "col-md-3 d-flex flex-column");
                builder.AddMarkupContent(53, "<label class=\"mb-1\">Αυτόματη Δημιουργία Απόφασης Κλιμακίου</label>");
                // The automatic-decision flag can be set only at creation; edit mode offers no
                // control for it.
                builder.OpenComponent<TelerikSwitch<bool>>(54);
                builder.AddAttribute(55, "Value", Model.AutomatiDimiourgiaApofasis);
                builder.AddAttribute(56, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { Model.AutomatiDimiourgiaApofasis = value; }));
                builder.AddAttribute(57, "ValueExpression", (Expression<Func<bool>>)(() => Model.AutomatiDimiourgiaApofasis));
                builder.CloseComponent();
                builder.CloseElement();

                builder.CloseElement();
            }

            // This row holds the grant date, percentage and personal difference in both modes.
            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", "row form-group mb-2");
            // In edit mode the step is shown as plain text from Model.KlimakioPerigrafi, since its
            // selectors are not rendered.
            if (DaykErgazomenosMistKlimakioId != 0)
            {
                builder.OpenElement(60, "div");
                builder.AddAttribute(61, "class", "col-md-3");
                builder.AddMarkupContent(62, "<label class=\"mb-1\">Κλιμάκιο</label>");
                builder.OpenElement(63, "span");
                builder.AddAttribute(64, "class", "form-control");
                builder.AddContent(65, Model.KlimakioPerigrafi);
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(66, "div");
            // Widths keep the row at twelve columns: four fields of 3 in edit mode, or three
            // fields of 4 in create mode where the step text is absent.
            builder.AddAttribute(67, "class", DaykErgazomenosMistKlimakioId != 0 ? "col-md-3" : "col-md-4");
            builder.AddMarkupContent(68, "<label class=\"mb-1\">Ημ. Χορήγησης</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime>>(69);
            builder.AddAttribute(70, "Class", "w-100");
            builder.AddAttribute(71, "Value", Model.ImerominiaXorigisis);
            builder.AddAttribute(72, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => { Model.ImerominiaXorigisis = value; }));
            builder.AddAttribute(73, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.ImerominiaXorigisis));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(75, "div");
            builder.AddAttribute(76, "class", DaykErgazomenosMistKlimakioId != 0 ? "col-md-3" : "col-md-4");
            builder.AddMarkupContent(77, "<label class=\"mb-1\">Ποσοστό Χρονοεπιδόματος</label>");
            builder.OpenComponent<TelerikNumericTextBox<decimal>>(78);
            builder.AddAttribute(79, "Class", "w-100");
            builder.AddAttribute(80, "Value", Model.PosostoXronoepidomatos);
            builder.AddAttribute(81, "ValueChanged", EventCallback.Factory.Create<decimal>(this, (decimal value) => { Model.PosostoXronoepidomatos = value; }));
            builder.AddAttribute(82, "ValueExpression", (Expression<Func<decimal>>)(() => Model.PosostoXronoepidomatos));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(84, "div");
            builder.AddAttribute(85, "class", DaykErgazomenosMistKlimakioId != 0 ? "col-md-3" : "col-md-4");
            builder.AddMarkupContent(86, "<label class=\"mb-1\">Προσωπική Διαφορά</label>");
            builder.OpenComponent<TelerikNumericTextBox<decimal>>(87);
            builder.AddAttribute(88, "Class", "w-100");
            builder.AddAttribute(89, "Value", Model.ProsopikiDiafora);
            builder.AddAttribute(90, "ValueChanged", EventCallback.Factory.Create<decimal>(this, (decimal value) => { Model.ProsopikiDiafora = value; }));
            builder.AddAttribute(91, "ValueExpression", (Expression<Func<decimal>>)(() => Model.ProsopikiDiafora));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(93, "div");
            builder.AddAttribute(94, "class", "row");
            builder.OpenElement(95, "div");
            builder.AddAttribute(96, "class", "col-md-12 d-flex flex-wrap align-items-center justify-content-center mt-4");
            // The button's OnClickButton runs OnSaveClicked, which performs the create or update.
            builder.OpenComponent<EgButton>(97);
            builder.AddAttribute(98, "OnClickButton", EventCallback.Factory.Create(this, OnSaveClicked));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
