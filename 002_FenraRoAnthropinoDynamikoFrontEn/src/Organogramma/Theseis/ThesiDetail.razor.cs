/*
 * A routed, authorized Blazor page that edits one position record (ThesiDto). On initialization it
 * loads the chart list, the enum-based and cached option lists, and then either fetches the
 * existing record by id or starts a blank one. Choosing a chart loads that chart's versions and
 * units, which feed the unit combo box and the start and end version combo boxes. The render tree
 * is built by hand, and two helpers emit the Telerik combo boxes and switches inside regions. Save
 * creates or updates the record depending on Model.Id and passes the server's result to the parent
 * callback. When ErgazomenosId is null, the page also shows a header and a tab strip with the
 * position's placements and substitutions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Topothetiseis;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using System.ComponentModel;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Anapliroseis;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Theseis
{
    /// <summary>
    /// The route supplies only ThesiId, and the :int constraint means the route never yields null.
    /// MonadaId and ErgazomenosId can be set only by a parent component that renders this one
    /// directly.
    /// </summary>
    [Layout(typeof(MainLayout))]
    [Authorize]
    [Route("/Thesi/{ThesiId:int}/")]
    public class ThesiDetail : ComponentBase
    {
        /// <summary>
        /// Null means create mode. It decides which branch OnInitializedAsync takes, the header
        /// text, whether the chart is read-only and whether the unit link appears.
        /// </summary>
        [Parameter] public int? ThesiId { get; set; }

        /// <summary>
        /// A preset unit. When it is set, initialization switches to the first chart in the list
        /// and writes this id into Model.MonadaId.
        /// </summary>
        [Parameter] public int? MonadaId { get; set; }

        /// <summary>
        /// Only tested for null. Any value hides both the header card and the card with the
        /// placement and substitution tabs.
        /// </summary>
        [Parameter] public int? ErgazomenosId { get; set; }

        /// <summary>
        /// Invoked after a successful save with the record returned by the service, and only if a
        /// delegate is attached.
        /// </summary>
        [Parameter] public EventCallback<ThesiDto> OnThesiCreatedOrUpdated { get; set; }

        [Inject] public ThesiHttpService ThesiHttpService { get; set; }

        [Inject] public OrganogrammaHttpService OrganogrammaHttpService { get; set; }

        [Inject] public PairsHttpService OrganogrammaPairsHttpService { get; set; }

        [Inject] private MonadaHttpService _monadaHttpService { get; set; }
        
        [Inject] private IToaster _toaster { get; set; }

        /// <summary>
        /// Reported by TopothetiseisList through OnActiveTopothetisiFound and handed to both
        /// substitution tabs. It stays null until the list reports one.
        /// </summary>
        public TopothetisiDto ActiveTopothetisiThesis { get; set; }

        /// <summary>
        /// Null until OnInitializedAsync assigns it. Rendering guards the form, the page title and
        /// the tab body on it, so the first render before loading finishes shows only the card
        /// shell and the save button.
        /// </summary>
        public ThesiDto Model { get; set; }

        public List<OrganogrammaDto> Organogrammata { get; set; }

        public List<OrganogrammaVersionDto> OrganogrammaVersions { get; set; }

        /// <summary>
        /// Set during initialization, and by the chart combo box through OnOrganogrammaChanged. In
        /// edit mode it is found by matching the record's chart description, so if no description
        /// matches it holds the default of the chart Id type.
        /// </summary>
        public int? SelectedOrganogrammaId { get; set; }

        /// <summary>
        /// Built from the enum's descriptions with nullable keys, so the combo box can bind
        /// straight to the nullable model property and clearing it yields null.
        /// </summary>
        public List<Pair<EidosThesisEidikonTheseon?, string>> EidoiThesisEidikonTheseon { get; set; }

        public List<Pair<TyposThesis?, string>> TypoiThesis { get; set; }

        /// <summary>
        /// Key and text pairs from the cached pairs service. The combo box uses Key as the value
        /// and Value as the text.
        /// </summary>
        public List<Pair<int, string>> Kladoi { get; set; }

        public List<Pair<int, string>> Eidikotites { get; set; }

        /// <summary>
        /// Units of the selected chart. It stays null until a chart is chosen, is replaced on every
        /// chart change, and can be null if the service returns no subset or no data.
        /// </summary>
        private List<MonadaDto> Monades { get; set; }


        /// <summary>
        /// The switch is labelled as "unofficial", so this property inverts Model.Episimi. It reads
        /// true whenever Episimi is anything other than true, including when Model is null. Setting
        /// it while Model is null does nothing.
        /// </summary>
        public bool ThesiAnepisimi
        {
            get { return Model?.Episimi != true; }
            set
            {
                if (Model != null)
                {
                    Model.Episimi = !value;
                }
            }
        }

        public int? IdToDelete { get; set; }

        /// <summary>
        /// Index of the selected tab. It is written back through ActiveTabIndexChanged so the
        /// selected tab survives re-renders.
        /// </summary>
        public int ActiveTabIndex { get; set; }

        /// <summary>
        /// The lists are loaded before the model, so the chart lookup and the combo boxes have
        /// data. The MonadaId step runs after either branch and can override the chart chosen in
        /// edit mode.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            Organogrammata = await OrganogrammaHttpService.GetOrganogrammataAsync();

            EidoiThesisEidikonTheseon = EnumHelper.GetDescriptionsListEnumNullable<EidosThesisEidikonTheseon>();

            TypoiThesis = EnumHelper.GetDescriptionsListEnumNullable<TyposThesis>();

            Kladoi = await OrganogrammaPairsHttpService.GetKladousCached();

            Eidikotites = await OrganogrammaPairsHttpService.GetEidikotitesCached();

            if (ThesiId != null)
            {
                // OnInitializedAsync runs once per component instance, so the filter list, which
                // starts empty, ends up holding a single Id filter here.
                SubsetRequestThesi.Filters.Add(new PropertyFilter("Id", ThesiId.Value.ToString()));

                var subset = await ThesiHttpService.GetSubset(SubsetRequestThesi);

                // The first row of the returned page becomes the model. Other fields on the page
                // key off ThesiId, not off whether a row was found.
                Model = subset.Data.FirstOrDefault();
                
                // The record carries its chart as a description string, not an id, so the chart is
                // found by comparing Perigrafi values. If two charts share a description, the
                // first one wins.
                SelectedOrganogrammaId = Organogrammata.Where(org => org.Perigrafi == Model.Organogramma).Select(org => org.Id).FirstOrDefault();
                // Loads the versions and units of that chart, so the unit and version combo boxes
                // of the existing record have options to display.
                await OnOrganogrammaChanged(SelectedOrganogrammaId);
            }
            else
            {
                Model = new ThesiDto();
            }

            if (MonadaId != null)
            {
                // Takes the first chart in the list regardless of the record, reloads its units
                // and versions, and then presets the unit. The cast is safe because of the null
                // check above.
                SelectedOrganogrammaId = Organogrammata.Select(org => org.Id).FirstOrDefault();
                await OnOrganogrammaChanged(SelectedOrganogrammaId);
                Model.MonadaId = (int)MonadaId;
            }
        }

        /// <summary>
        /// An Id of 0 marks a record not yet stored. Model is replaced by what the service returns,
        /// so after a create the new Id is kept and the next click updates instead of creating
        /// again. Exceptions from the service propagate and skip the callback.
        /// </summary>
        private async Task OnSaveClicked()
        {
            Model = Model.Id != 0
                ? await ThesiHttpService.UpdateThesi(Model)
                : await ThesiHttpService.CreateThesi(Model);


            if (OnThesiCreatedOrUpdated.HasDelegate)
            {
                await OnThesiCreatedOrUpdated.InvokeAsync(Model);
            }
        }

        /// <summary>
        /// Stores the selection first so the combo box reflects it. It then loads the chart's
        /// versions and its units, using a request of length 9999 filtered by chart id. A null id
        /// clears both lists to empty rather than null.
        /// </summary>
        private async Task OnOrganogrammaChanged(int? organogrammaId)
        {
            SelectedOrganogrammaId = organogrammaId;
            if (SelectedOrganogrammaId != null)
            {
                OrganogrammaVersions = await OrganogrammaHttpService.GetOrganogrammaVersionsAsync((int) SelectedOrganogrammaId);
                var subsetRequestMonades = new SubsetRequest
                {
                    Length = 9999
                };
                // A fresh request is built on each call, so filters never pile up across chart
                // changes.
                FilterHelper.SetFilter(subsetRequestMonades, "OrganogrammaId", SelectedOrganogrammaId.Value.ToString());

                var subset = await _monadaHttpService.GetSubset(subsetRequestMonades);
                Monades = subset?.Data?.ToList();
            }
            else
            {
                OrganogrammaVersions = new List<OrganogrammaVersionDto>();
                Monades = new List<MonadaDto>();
            }
        }

        /// <summary>
        /// Raised through the combo box's OnChange after ValueChanged has stored ApoVersionId. The
        /// start date is copied from the matching version. If none matches, for example after
        /// clearing, FirstOrDefault gives the default value, and the label then shows no date.
        /// </summary>
        private void OnApoChanged()
        {
            Model.Apo = OrganogrammaVersions.Where(orgv => orgv.Id == Model.ApoVersionId).Select(orgv => orgv.Apo)
                .FirstOrDefault();

            // Re-renders so the start label next to the combo box shows the new date.
            StateHasChanged();
        }

        /// <summary>
        /// Same as OnApoChanged, but for the end version. The end label shows a date only when
        /// Model.Eos has a value.
        /// </summary>
        private void OnEosChanged()
        {
            Model.Eos = OrganogrammaVersions.Where(orgv => orgv.Id == Model.EosVersionId).Select(orgv => orgv.Eos)
                .FirstOrDefault();

            StateHasChanged();
        }

        /// <summary>
        /// An EventCallback handler, so the component re-renders afterwards and the substitution
        /// tabs receive the new placement.
        /// </summary>
        private void OnActiveTopothetisiFound(TopothetisiDto topothetisiDto)
        {
            ActiveTopothetisiThesis = topothetisiDto;
        }

        /// <summary>
        /// Each sequence number is a fixed constant for its source position, which lets the
        /// renderer diff trees correctly. Conditional branches use distinct numbers, and the helper
        /// calls are wrapped in regions.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Model != null)
            {
                // The title shows "Θέση " followed by the id, so an unsaved record shows 0.
                builder.OpenComponent<PageTitle>(0);
                builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
                {
                    titleBuilder.AddMarkupContent(2, "Θέση ");
                    titleBuilder.AddContent(3, Model.Id);
                }));
                builder.CloseComponent();
            }

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "card");

            // The header has a back link to /Theseis and a title that depends on create or edit
            // mode.
            if (ErgazomenosId == null)
            {
                builder.OpenElement(6, "div");
                builder.AddAttribute(7, "class", "card-header gradient-header d-flex py-1");
                builder.OpenElement(8, "a");
                builder.AddAttribute(9, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
                builder.AddAttribute(10, "href", "/Theseis");
                builder.AddMarkupContent(11, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
                builder.CloseElement();
                builder.OpenElement(12, "h4");
                builder.AddAttribute(13, "class", "card-title mr-auto my-auto");
                if (ThesiId == null)
                {
                    builder.AddMarkupContent(14, "<span>Δημιουργία Θέσης</span>");
                }
                else
                {
                    builder.OpenElement(15, "span");
                    builder.AddContent(16, "Επεξεργασία Θέσης: ");
                    builder.AddContent(17, Model?.Titlos);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
            }

            if (Model != null)
            {
                builder.OpenElement(18, "div");
                builder.AddAttribute(19, "class", "card-body");

                // Code, title and chart
                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "row form-group");

                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "col-2");
                builder.AddMarkupContent(24, "<label>Κωδικός</label>");
                builder.OpenElement(25, "input");
                builder.AddAttribute(26, "type", "text");
                builder.AddAttribute(27, "class", "form-control");
                // Manual two-way binding. The value is formatted for the input, the onchange
                // binder writes the text back into Model, and SetUpdatesAttributeName tells the
                // renderer that this event updates the value attribute.
                builder.AddAttribute(28, "value", BindConverter.FormatValue(Model.Kodikos));
                builder.AddAttribute(29, "onchange", EventCallback.Factory.CreateBinder<string>(this, value => Model.Kodikos = value, Model.Kodikos));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(30, "div");
                builder.AddAttribute(31, "class", "col-6");
                builder.AddMarkupContent(32, "<label>Τίτλος</label>");
                builder.OpenElement(33, "input");
                builder.AddAttribute(34, "type", "text");
                builder.AddAttribute(35, "class", "form-control");
                builder.AddAttribute(36, "value", BindConverter.FormatValue(Model.Titlos));
                builder.AddAttribute(37, "onchange", EventCallback.Factory.CreateBinder<string>(this, value => Model.Titlos = value, Model.Titlos));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(38, "div");
                builder.AddAttribute(39, "class", "col");
                builder.AddMarkupContent(40, "<label>Οργανόγραμμα</label>");
                // An existing position shows its chart as disabled text. A new one gets a combo
                // box bound to SelectedOrganogrammaId, whose change reloads the versions and
                // units.
                if (ThesiId != null)
                {
                    builder.OpenElement(41, "input");
                    builder.AddAttribute(42, "type", "text");
                    builder.AddAttribute(43, "class", "form-control");
                    builder.AddAttribute(44, "disabled");
                    builder.AddAttribute(45, "value", BindConverter.FormatValue(Model.Organogramma));
                    builder.AddAttribute(46, "onchange", EventCallback.Factory.CreateBinder<string>(this, value => Model.Organogramma = value, Model.Organogramma));
                    builder.SetUpdatesAttributeName("value");
                    builder.CloseElement();
                }
                else
                {
                    // The region gives AddComboBox its own sequence space, so its numbers 0 to 13
                    // do not clash with this method's numbers.
                    builder.OpenRegion(47);
                    // No value expression is passed, so AddComboBox leaves the ValueExpression
                    // attribute out for this box.
                    AddComboBox(builder, Organogrammata, "Perigrafi", "Id", "Επιλογή...", SelectedOrganogrammaId,
                        EventCallback.Factory.Create<int?>(this, async id => await OnOrganogrammaChanged(id)), null);
                    builder.CloseRegion();
                }
                builder.CloseElement();
                builder.CloseElement();

                // Unit and validity versions
                builder.OpenElement(48, "div");
                builder.AddAttribute(49, "class", "form-group row");

                builder.OpenElement(50, "div");
                builder.AddAttribute(51, "class", "col");
                builder.OpenElement(52, "div");
                builder.AddAttribute(53, "class", "d-flex flex-row");
                builder.AddMarkupContent(54, "<label>Μονάδα</label>");
                // The link to the unit's page opens in a new tab and is shown only when editing an
                // existing position.
                if (ThesiId != null)
                {
                    builder.OpenElement(55, "a");
                    builder.AddAttribute(56, "class", "ms-2");
                    builder.AddAttribute(57, "href", "Monada/" + Model.MonadaId);
                    builder.AddAttribute(58, "target", "_blank");
                    builder.AddMarkupContent(59, "<i class=\"fas fa-external-link-alt\"></i>");
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.OpenRegion(60);
                // The data list may still be null here when no chart has been chosen yet.
                AddComboBox(builder, Monades, "Titlos", "Id", "Επιλογή...", Model.MonadaId,
                    EventCallback.Factory.Create<int>(this, value => Model.MonadaId = value),
                    () => Model.MonadaId);
                builder.CloseRegion();
                builder.CloseElement();

                builder.OpenElement(61, "div");
                builder.AddAttribute(62, "class", "col");
                builder.OpenElement(63, "label");
                builder.AddContent(64, "Έναρξη ");
                // Model.Apo is compared with the default DateTime, so a start date that was never
                // set shows no text.
                builder.AddContent(65, Model.Apo != default(DateTime) ? "- " + Model.Apo.ToShortDateString() : "");
                builder.CloseElement();
                builder.OpenRegion(66);
                // Both version boxes share OrganogrammaVersions. OnChange calls OnApoChanged to
                // copy the chosen version's start date into the model.
                AddComboBox(builder, OrganogrammaVersions, "Perigrafi", "Id", "Έκδοση", Model.ApoVersionId,
                    EventCallback.Factory.Create<int>(this, value => Model.ApoVersionId = value),
                    () => Model.ApoVersionId, onChange: OnApoChanged);
                builder.CloseRegion();
                builder.CloseElement();

                builder.OpenElement(67, "div");
                builder.AddAttribute(68, "class", "col");
                builder.OpenElement(69, "label");
                builder.AddContent(70, "Λήξη ");
                builder.AddContent(71, Model.Eos.HasValue ? "- " + Model.Eos.Value.ToShortDateString() : "");
                builder.CloseElement();
                builder.OpenRegion(72);
                // EosVersionId is nullable, so the end version can be cleared, which leaves the
                // end date open.
                AddComboBox(builder, OrganogrammaVersions, "Perigrafi", "Id", "Έκδοση", Model.EosVersionId,
                    EventCallback.Factory.Create<int?>(this, value => Model.EosVersionId = value),
                    () => Model.EosVersionId, onChange: OnEosChanged);
                builder.CloseRegion();
                builder.CloseElement();

                builder.CloseElement();

                // Type, specialty, branch, kind of special position
                builder.OpenElement(73, "div");
                builder.AddAttribute(74, "class", "row form-group");

                builder.OpenElement(75, "div");
                builder.AddAttribute(76, "class", "col");
                builder.AddMarkupContent(77, "<label>Τύπος</label>");
                builder.OpenRegion(78);
                // Binds the type. The branch combo box below is enabled only while a type is set.
                AddComboBox(builder, TypoiThesis, "Value", "Key", "Επιλογή...", Model.Typos,
                    EventCallback.Factory.Create<TyposThesis?>(this, value => Model.Typos = value),
                    () => Model.Typos);
                builder.CloseRegion();
                builder.CloseElement();

                builder.OpenElement(79, "div");
                builder.AddAttribute(80, "class", "col");
                builder.AddMarkupContent(81, "<label>Ειδικότητα</label>");
                builder.OpenRegion(82);
                AddComboBox(builder, Eidikotites, "Value", "Key", "Επιλογή...", Model.EidikotitaId,
                    EventCallback.Factory.Create<int?>(this, value => Model.EidikotitaId = value),
                    () => Model.EidikotitaId);
                builder.CloseRegion();
                builder.CloseElement();

                builder.OpenElement(83, "div");
                builder.AddAttribute(84, "class", "col");
                builder.AddMarkupContent(85, "<label>Κλάδος</label>");
                builder.OpenRegion(86);
                // Disabled until Model.Typos has a value. Clearing the type disables the box but
                // keeps any KladosId already chosen.
                AddComboBox(builder, Kladoi, "Value", "Key", "Επιλογή...", Model.KladosId,
                    EventCallback.Factory.Create<int?>(this, value => Model.KladosId = value),
                    () => Model.KladosId, enabled: Model.Typos.HasValue);
                builder.CloseRegion();
                builder.CloseElement();

                builder.OpenElement(87, "div");
                builder.AddAttribute(88, "class", "col");
                builder.AddMarkupContent(89, "<label>Είδος Ειδικής Θέσης</label>");
                builder.OpenRegion(90);
                AddComboBox(builder, EidoiThesisEidikonTheseon, "Value", "Key", "Επιλογή...", Model.EidosThesisEidikonTheseon,
                    EventCallback.Factory.Create<EidosThesisEidikonTheseon?>(this, value => Model.EidosThesisEidikonTheseon = value),
                    () => Model.EidosThesisEidikonTheseon);
                builder.CloseRegion();
                builder.CloseElement();

                builder.CloseElement();

                // Flags
                builder.OpenElement(91, "div");
                builder.AddAttribute(92, "class", "row form-group mt-2");

                builder.OpenRegion(93);
                // Uses the inverted ThesiAnepisimi, so switching it on sets Model.Episimi to
                // false.
                AddSwitchColumn(builder, "Ανεπίσημη", ThesiAnepisimi, value => ThesiAnepisimi = value, () => ThesiAnepisimi);
                builder.CloseRegion();

                builder.OpenRegion(94);
                AddSwitchColumn(builder, "Αιρετού/ης", Model.Airetou, value => Model.Airetou = value, () => Model.Airetou);
                builder.CloseRegion();

                builder.OpenRegion(95);
                AddSwitchColumn(builder, "Προϊσταμένου/ης", Model.Proistamenou, value => Model.Proistamenou = value, () => Model.Proistamenou);
                builder.CloseRegion();

                builder.OpenRegion(96);
                AddSwitchColumn(builder, "Επόπτη", Model.Epoptis, value => Model.Epoptis = value, () => Model.Epoptis);
                builder.CloseRegion();

                builder.OpenRegion(97);
                AddSwitchColumn(builder, "Δεσμευμένη", Model.Desmevmeni, value => Model.Desmevmeni = value, () => Model.Desmevmeni);
                builder.CloseRegion();

                builder.CloseElement();

                builder.CloseElement();
            }

            // The save button sits outside the Model check, so it renders even before the record
            // loads.
            builder.OpenElement(98, "div");
            builder.AddAttribute(99, "class", "d-flex flex-wrap align-items-center justify-content-center mt-2");
            builder.OpenElement(100, "button");
            builder.AddAttribute(101, "class", "btn btn-primary mr-1 px-3");
            builder.AddAttribute(102, "type", "button");
            // The handler is async, so the factory-made EventCallback re-renders once the save and
            // the parent callback have finished.
            builder.AddAttribute(103, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
            builder.AddMarkupContent(104, "<i class=\"far fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            // The second card is shown only when ErgazomenosId is null. Its tab body needs Model
            // for the position id.
            if (ErgazomenosId == null)
            {
                builder.OpenElement(105, "div");
                builder.AddAttribute(106, "class", "card");
                builder.AddMarkupContent(107, "<div class=\"card-header gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><span>Εργαζόμενοι Θέσης</span></h4></div>");
                if (Model != null)
                {
                    builder.OpenElement(108, "div");
                    builder.AddAttribute(109, "class", "card-body");
                    builder.AddAttribute(110, "style", "padding: 0.5rem 0px !important;");
                    builder.OpenComponent<TelerikTabStrip>(111);
                    // Two-way binding of the selected tab through ActiveTabIndex and
                    // ActiveTabIndexChanged.
                    builder.AddAttribute(112, "ActiveTabIndex", ActiveTabIndex);
                    builder.AddAttribute(113, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, index => ActiveTabIndex = index));
                    builder.AddAttribute(114, "ChildContent", (RenderFragment)(tabsBuilder =>
                    {
                        tabsBuilder.OpenComponent<TabStripTab>(115);
                        tabsBuilder.AddAttribute(116, "Title", "Τοποθετήσεις");
                        tabsBuilder.AddAttribute(117, "ChildContent", (RenderFragment)(tabBuilder =>
                        {
                            tabBuilder.OpenComponent<TopothetiseisList>(118);
                            // Lists this position's placements in Ypallilos mode and reports the
                            // active one back through OnActiveTopothetisiFound.
                            tabBuilder.AddAttribute(119, "TopothetisiMode", TopothetisiMode.Ypallilos);
                            tabBuilder.AddAttribute(120, "ThesiId", (int?)Model.Id);
                            tabBuilder.AddAttribute(121, "OnActiveTopothetisiFound", EventCallback.Factory.Create<TopothetisiDto>(this, OnActiveTopothetisiFound));
                            tabBuilder.CloseComponent();
                        }));
                        tabsBuilder.CloseComponent();

                        tabsBuilder.OpenComponent<TabStripTab>(122);
                        tabsBuilder.AddAttribute(123, "Title", "Χειροκίνητες Αναπληρώσεις");
                        tabsBuilder.AddAttribute(124, "ChildContent", (RenderFragment)(tabBuilder =>
                        {
                            tabBuilder.OpenComponent<AnapliroseisList>(125);
                            tabBuilder.AddAttribute(126, "ThesiId", (int?)Model.Id);
                            // Receives the placement reported by the placements tab, which is null
                            // until that tab reports one.
                            tabBuilder.AddAttribute(127, "ActiveTopothetisi", ActiveTopothetisiThesis);
                            tabBuilder.CloseComponent();
                        }));
                        tabsBuilder.CloseComponent();

                        tabsBuilder.OpenComponent<TabStripTab>(128);
                        tabsBuilder.AddAttribute(129, "Title", "Αυτόματες Αναπληρώσεις");
                        tabsBuilder.AddAttribute(130, "ChildContent", (RenderFragment)(tabBuilder =>
                        {
                            tabBuilder.OpenComponent<SeiraAnapliroseisList>(131);
                            // This list takes a non-nullable id, so Model.Id is passed without the
                            // cast used by the other two lists.
                            tabBuilder.AddAttribute(132, "ThesiId", Model.Id);
                            tabBuilder.AddAttribute(133, "ActiveTopothetisi", ActiveTopothetisiThesis);
                            tabBuilder.CloseComponent();
                        }));
                        tabsBuilder.CloseComponent();
                    }));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Emits a TelerikComboBox with numbers 0 to 13 that are local to the caller's region.
        /// Filtering uses Contains, and the clear button is on. Enabled, OnChange and
        /// ValueExpression are added only when supplied, so a null enabled leaves the component's
        /// own default. OnChange is wrapped as a callback that ignores its argument.
        /// </summary>
        private void AddComboBox<TItem, TValue>(RenderTreeBuilder builder, IEnumerable<TItem> data, string textField, string valueField,
            string placeholder, TValue value, EventCallback<TValue> valueChanged, Expression<Func<TValue>> valueExpression,
            bool? enabled = null, Action onChange = null)
        {
            builder.OpenComponent<TelerikComboBox<TItem, TValue>>(0);
            builder.AddAttribute(1, "Class", "w-100");
            builder.AddAttribute(2, "Data", data);
            builder.AddAttribute(3, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(4, "TextField", textField);
            builder.AddAttribute(5, "ValueField", valueField);
            builder.AddAttribute(6, "Placeholder", placeholder);
            if (enabled != null)
            {
                builder.AddAttribute(7, "Enabled", enabled.Value);
            }
            builder.AddAttribute(8, "Filterable", true);
            builder.AddAttribute(9, "ShowClearButton", true);
            if (onChange != null)
            {
                builder.AddAttribute(10, "OnChange", EventCallback.Factory.Create<object>(this, onChange));
            }
            builder.AddAttribute(11, "Value", value);
            builder.AddAttribute(12, "ValueChanged", valueChanged);
            if (valueExpression != null)
            {
                builder.AddAttribute(13, "ValueExpression", valueExpression);
            }
            builder.CloseComponent();
        }

        /// <summary>
        /// Emits a column with a label and a boolean TelerikSwitch labelled ΝΑΙ/ΟΧΙ. The setter is
        /// wrapped as the switch's ValueChanged, and the expression lets the switch identify the
        /// bound field.
        /// </summary>
        private void AddSwitchColumn(RenderTreeBuilder builder, string label, bool value, Action<bool> setValue, Expression<Func<bool>> valueExpression)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col d-flex align-items-center");
            builder.OpenElement(2, "label");
            builder.AddContent(3, label);
            builder.CloseElement();
            builder.OpenComponent<TelerikSwitch<bool>>(4);
            builder.AddAttribute(5, "Class", "ml-1");
            builder.AddAttribute(6, "OnLabel", "ΝΑΙ");
            builder.AddAttribute(7, "OffLabel", "ΟΧΙ");
            builder.AddAttribute(8, "Value", value);
            builder.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<bool>(this, setValue));
            builder.AddAttribute(10, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Requests the first 100 rows sorted by Perigrafi. The filter list starts empty and
        /// receives its Id filter in OnInitializedAsync.
        /// </summary>
        public SubsetRequest SubsetRequestThesi { get; set; } = new()
        {
            StartIndex = 0,
            Length = 100,
            Filters = new List<PropertyFilter>(),
            Sorts = new List<PropertySort>
            {
                new PropertySort("Perigrafi", false)
            }
        };
    }
}
