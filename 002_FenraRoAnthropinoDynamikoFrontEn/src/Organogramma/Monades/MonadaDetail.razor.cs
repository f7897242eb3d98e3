/*
 * A routed Blazor page for viewing and editing one organisational unit (MonadaDto). It builds its
 * render tree by hand instead of from Razor markup. OnInitializedAsync loads the unit through an
 * Id filter, its first parent entry, and the data lists for two combo boxes. The page shows three
 * editable tabs, and for a loaded unit it adds a second card with positions and successions lists.
 * All inputs write straight into the shared Model instance, and Save sends that instance with
 * UpdateMonada. Two Modal components are toggled by boolean flags; when a child reports a
 * creation, the flag closes the modal and the list reference captured during rendering reloads its
 * grid.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Monades.Diadoches;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Theseis;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Monades
{
    /// <summary>
    /// The route requires an integer segment, which is what lets OnInitializedAsync read
    /// MonadaId.Value directly; .Value on a null int? would throw InvalidOperationException.
    /// </summary>
    [Route("/Monada/{MonadaId:int}/")]
    [Layout(typeof(MainLayout))]
    [Authorize]
    public class MonadaDetail : ComponentBase
    {
        /// <summary>
        /// These prefixes serve as the initial modal titles and are combined with
        /// Model.Organogramma each time a modal is opened.
        /// </summary>
        private const string MazikiTheseisTitlePrefix = "Μαζική εισαγωγή θέσεων - ";
        private const string DiadochiTitlePrefix = "Δημιουργία Διαδοχής - ";

        [Parameter]
        public int? MonadaId { get; set; }

        [Inject]
        public MonadaHttpService MonadaHttpService { get; set; }
        [Inject]
        public PairsHttpService PairsHttpService { get; set; }

        /// <summary>
        /// Data for the unit-type combo box; it stays null until OnInitializedAsync reaches its
        /// last await.
        /// </summary>
        public List<EidosMonadasDto> EidiMonadas { get; set; }
        /// <summary>
        /// Key/Value pairs bound to the self-government combo box in the address tab, where Key is
        /// stored as AutodioikisiId and Value is displayed.
        /// </summary>
        public List<Pair<int,string>> Autodioikiseis { get; set; }

        /// <summary>
        /// Starts as an empty object because Blazor renders once while OnInitializedAsync is still
        /// awaiting, and the tab builders dereference Model without null checks.
        /// </summary>
        public MonadaDto Model { get; set; } = new MonadaDto();

        public bool IsTheseisModalOpen { get; set; } = false;

        /// <summary>
        /// Both references are set by AddComponentReferenceCapture in BuildDiadoches and
        /// BuildTheseis, so they stay null until those tabs have rendered; the created-handlers
        /// call through them.
        /// </summary>
        public DiadochesMonadasList DiadochesMonadasListComponent;
        public TheseisList TheseisListComponent ;
        public bool IsDiadochiModalOpen { get; set; } = false;


        /// <summary>
        /// The first entry of the loaded parent list; while it is null the parent fieldset in the
        /// basic tab is not rendered.
        /// </summary>
        public GoneasMonadasDto GoneasMonadasDto { get; set; } 

        /// <summary>
        /// Requests at most 100 rows starting at row 0 with a sort on Perigrafi; OnInitializedAsync
        /// adds the Id filter to this list, so the subset narrows to the requested unit.
        /// </summary>
        public SubsetRequest SubsetRequest { get; set; } = new()
        {
            StartIndex = 0,
            Length = 100,
            Filters = new List<PropertyFilter>(),
            Sorts = new List<PropertySort> { new("Perigrafi", false) }
        };

        public string MazikiTheseiscreateModalTitle { get; set; } = MazikiTheseisTitlePrefix;
        public string DiadochiCreateModalTitle { get; set; } = DiadochiTitlePrefix;
        /// <summary>
        /// Drives the EgLoader overlay and hides the save button both during the initial load and
        /// during a save.
        /// </summary>
        public bool IsLoading { get; set; }

        /// <summary>
        /// The four service calls run one after another, not in parallel. After the first await
        /// Blazor renders with IsLoading true and the empty Model, and it renders again when the
        /// method completes.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            IsLoading = true;
            // The filter value is the id as text; for example, MonadaId 42 adds the filter ("Id",
            // "42").
            SubsetRequest.Filters.Add(new("Id", MonadaId.Value.ToString()));
            Subset<MonadaDto> modelSubset = await MonadaHttpService.GetSubset(SubsetRequest);
            // When no unit matches the Id filter, Model becomes an empty object with Id 0. The
            // positions and successions card is rendered only for a unit with a positive Id.
            Model = modelSubset.Data.FirstOrDefault() ?? new MonadaDto();

            // If the service returns null, GoneasMonadasDto keeps its previous value, which is
            // null on first load; an empty Goneis list also gives null through FirstOrDefault.
            GoneisMonadasDto goneisMonadasDto = await MonadaHttpService.GetGoneisMonadas(new GoneisMonadasRequest { MonadaId = MonadaId.Value });

            if (goneisMonadasDto != null)
            {
                GoneasMonadasDto = (goneisMonadasDto.Goneis).FirstOrDefault();
            }

            Autodioikiseis = await PairsHttpService.GetAutodioikiseis();

            EidiMonadas = await MonadaHttpService.GetEidiMonadasCachedAsync();
            IsLoading = false;
        }

        /// <summary>
        /// Id 0 marks the empty object used when no unit was found, so the update is skipped.
        /// ClearCachedMonades still runs whether or not an update was sent. Because the handler is
        /// an EventCallback, Blazor re-renders at the await and again at the end, so the save
        /// button disappears while the update is in flight.
        /// </summary>
        async Task OnSaveClicked()
        {
            IsLoading = true;
            if (Model.Id != 0)
            {
                await MonadaHttpService.UpdateMonada(Model);
            }
            PairsHttpService.ClearCachedMonades();
            IsLoading = false;
        }

        /// <summary>
        /// For example, with Organogramma "X" the title becomes the prefix, a space, then "X".
        /// Setting the flag is enough, because Blazor re-renders after the click callback and the
        /// Modal reads IsOpen.
        /// </summary>
        void OnCreateTheseisClicked()
        {
            MazikiTheseiscreateModalTitle = $"{MazikiTheseisTitlePrefix} {Model.Organogramma}";
            IsTheseisModalOpen = true;
        }

        void OnCreateDiadochiClicked()
        {
            DiadochiCreateModalTitle = $"{DiadochiTitlePrefix} {Model.Organogramma}";
            IsDiadochiModalOpen = true;
        }

        /// <summary>
        /// MazikiDimiourgiaTheseon invokes this handler. The modal can only be opened from the
        /// button in the positions tab, which renders TheseisList in the same fragment, so its
        /// reference has already been captured by the time this runs.
        /// </summary>
        void OnTheseisCreated()
        {
            IsTheseisModalOpen = false;
            TheseisListComponent.TheseisInnerList.ReloadGridData();
        }

        /// <summary>
        /// The DiadochiMonadasDto passed by the child is discarded, because the callback is created
        /// from a parameterless handler. The successions grid is reloaded through the reference
        /// captured in BuildDiadoches.
        /// </summary>
        void OnDiadochiCreated()
        {
            IsDiadochiModalOpen = false;
            DiadochesMonadasListComponent.ReloadGridData();
        }

        /// <summary>
        /// Sequence numbers are literal and must stay fixed for each source location, because
        /// Blazor's diffing uses them to match frames between renders. Numbers inside the
        /// RenderFragment lambdas only need to be consistent within their own fragment.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Model != null)
            {
                // The page title reads "Μονάδα " followed by Model.Id, so it shows "Μονάδα 0"
                // while the unit is loading or when none was found.
                builder.OpenComponent<PageTitle>(0);
                builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
                {
                    title.AddMarkupContent(2, "Μονάδα ");
                    title.AddContent(3, Model.Id);
                }));
                builder.CloseComponent();
            }

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "card");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "card-header gradient-header d-flex py-1");
            builder.OpenElement(8, "a");
            builder.AddAttribute(9, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
            builder.AddAttribute(10, "href", "/Monades");
            builder.AddMarkupContent(11, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
            builder.CloseElement();
            builder.OpenElement(12, "h4");
            builder.AddAttribute(13, "class", "card-title mr-auto my-auto");
            // The create heading is shown only when MonadaId is null; otherwise the heading shows
            // the loaded unit's title, which may be null before loading.
            if (!MonadaId.HasValue)
            {
                builder.AddMarkupContent(14, "<i class=\"ft-home mr-1\"></i> <span>Δημιουργία</span>");
            }
            else
            {
                builder.OpenElement(15, "span");
                builder.AddMarkupContent(16, "Επεξεργασία Μονάδας: ");
                builder.AddContent(17, Model?.Titlos);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<EgLoader>(18);
            builder.AddAttribute(19, "IsLoading", IsLoading);
            builder.CloseComponent();

            // BuildTab consumes its start number and the next two, so the tabs start at 22, 25 and
            // 28, and the numbering outside resumes at 31.
            builder.OpenComponent<TelerikTabStrip>(20);
            builder.AddAttribute(21, "ChildContent", (RenderFragment)(tabs =>
            {
                BuildTab(tabs, 22, "Βασικά Στοιχεία", BuildBasikaStoicheia);
                BuildTab(tabs, 25, "Διεύθυνση", BuildDieuthynsi);
                BuildTab(tabs, 28, "Επικοινωνία", BuildEpikoinonia);
            }));
            builder.CloseComponent();

            // Keeping the save button out of the tree while loading prevents a save before Model
            // holds loaded data and prevents a second click during a save.
            if (!IsLoading)
            {
                builder.OpenElement(31, "div");
                builder.AddAttribute(32, "class", "d-flex flex-wrap align-items-center justify-content-center mt-2");
                builder.OpenElement(33, "button");
                builder.AddAttribute(34, "class", "btn btn-primary mr-1 px-3");
                builder.AddAttribute(35, "type", "button");
                builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
                builder.AddMarkupContent(37, "<i class=\"far fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            // A positive Id means a unit was actually loaded, so the child lists have a real
            // MonadaId to query.
            if (Model != null && Model.Id > 0)
            {
                builder.OpenElement(38, "div");
                builder.AddAttribute(39, "class", "card");
                builder.AddMarkupContent(40, "<div class=\"card-header gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\">Στοιχεία</h4></div>");
                builder.OpenComponent<TelerikTabStrip>(41);
                builder.AddAttribute(42, "ChildContent", (RenderFragment)(tabs =>
                {
                    // The positions and successions tabs start at 43 and 46, three apart, to fit
                    // the three numbers BuildTab uses.
                    BuildTab(tabs, 43, "Θέσεις", BuildTheseis);
                    BuildTab(tabs, 46, "Διαδοχές", BuildDiadoches);
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }

            // Both modals are always in the tree; only IsOpen controls whether they are visible.
            // ModalClosed ignores its bool argument and flips the flag, so closing an open modal
            // sets the flag to false.
            builder.OpenComponent<Modal>(49);
            builder.AddAttribute(50, "FixedWidth", "90%");
            builder.AddAttribute(51, "Title", MazikiTheseiscreateModalTitle);
            builder.AddAttribute(52, "IsOpen", IsTheseisModalOpen);
            builder.AddAttribute(53, "ModalClosed", EventCallback.Factory.Create<bool>(this, _ => IsTheseisModalOpen = !IsTheseisModalOpen));
            builder.AddAttribute(54, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MazikiDimiourgiaTheseon>(55);
                // The child receives this same Model instance rather than a copy made here.
                content.AddAttribute(56, "Model", Model);
                content.AddAttribute(57, "TheseisCreated", EventCallback.Factory.Create(this, OnTheseisCreated));
                content.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<Modal>(58);
            builder.AddAttribute(59, "Title", DiadochiCreateModalTitle);
            builder.AddAttribute(60, "WindowSize", "md");
            builder.AddAttribute(61, "IsOpen", IsDiadochiModalOpen);
            builder.AddAttribute(62, "ModalClosed", EventCallback.Factory.Create<bool>(this, _ => IsDiadochiModalOpen = !IsDiadochiModalOpen));
            builder.AddAttribute(63, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<DiadochesMonadasDetail>(64);
                content.AddAttribute(65, "Monada", Model);
                content.AddAttribute(66, "OnDiadochiCreateOrUpdate", EventCallback.Factory.Create<DiadochiMonadasDto>(this, OnDiadochiCreated));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Writes the TabStripTab with its title and content at sequence, sequence + 1 and sequence
        /// + 2, so callers must space their start numbers at least three apart.
        /// </summary>
        private static void BuildTab(RenderTreeBuilder builder, int sequence, string title, RenderFragment content)
        {
            builder.OpenComponent<TabStripTab>(sequence);
            builder.AddAttribute(sequence + 1, "Title", title);
            builder.AddAttribute(sequence + 2, "ChildContent", content);
            builder.CloseComponent();
        }

        private void BuildBasikaStoicheia(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card-body");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "form-group row");
            // Each BuildTextField call takes a single sequence number because its subtree sits
            // inside a region with its own numbering.
            BuildTextField(builder, 4, "col-md-3", "Τίτλος", "input", Model.Titlos, value => Model.Titlos = value);

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col-md-3");
            builder.OpenElement(7, "label");
            // The markup and the tooltip are linked only by the "#kodikosApografisToolTip"
            // selector, and the tooltip opens on click rather than on hover.
            builder.AddMarkupContent(8, "Κωδικός Απογραφής <span id=\"kodikosApografisToolTip\"><i id=\"kodikosApografisToolTip\" class=\"far fa-question-circle text-info\"></i></span>");
            builder.OpenComponent<TelerikTooltip>(9);
            builder.AddAttribute(10, "TargetSelector", "#kodikosApografisToolTip");
            builder.AddAttribute(11, "ShowOn", TooltipShowEvent.Click);
            builder.AddAttribute(12, "Width", "300px");
            builder.AddAttribute(13, "Position", TooltipPosition.Bottom);
            // The template ignores its TooltipTemplateContext and always writes the same
            // paragraph.
            builder.AddAttribute(14, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltip =>
                tooltip.AddMarkupContent(15, "<p>Αντιστοιχεί στον κωδικό της μονάδας στην <a href=\"https://www.apografi.gov.gr/\" target=\"_blank\" style=\"color: white;text-decoration: underline;\">πλατφόρμα απογραφής</a></p>")));
            builder.CloseComponent();
            builder.CloseElement();
            // This field needs a custom label with a tooltip, so it calls BuildBoundInput directly
            // instead of BuildTextField.
            BuildBoundInput(builder, 16, "input", Model.Kodikos, value => Model.Kodikos = value);
            builder.CloseElement();

            BuildTextField(builder, 17, "col-md-3", "Διακριτικό", "input", Model.Diakritiko, value => Model.Diakritiko = value);

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "col-md-2");
            builder.AddMarkupContent(20, "<label>Είδος Μονάδας</label>");
            builder.OpenComponent<TelerikComboBox<EidosMonadasDto, int>>(21);
            builder.AddAttribute(22, "Class", "w-100");
            builder.AddAttribute(23, "FilterOperator", StringFilterOperator.Contains);
            // EidiMonadas may still be null on the render that happens during loading.
            builder.AddAttribute(24, "Data", EidiMonadas);
            builder.AddAttribute(25, "TextField", "Perigrafi");
            builder.AddAttribute(26, "ValueField", "Id");
            builder.AddAttribute(27, "Filterable", true);
            builder.AddAttribute(28, "ClearButton", true);
            builder.AddAttribute(29, "Value", Model.EidosMonadasId);
            builder.AddAttribute(30, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.EidosMonadasId = value));
            builder.AddAttribute(31, "ValueExpression", (Expression<Func<int>>)(() => Model.EidosMonadasId));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "col-md-1 d-flex flex-column");
            builder.AddMarkupContent(34, "<label>Επίσημη</label>");
            builder.OpenComponent<TelerikSwitch<bool>>(35);
            builder.AddAttribute(36, "Class", "float-right");
            builder.AddAttribute(37, "OnLabel", "ΝΑΙ");
            builder.AddAttribute(38, "OffLabel", "ΟΧΙ");
            builder.AddAttribute(39, "Value", Model.Episimi);
            builder.AddAttribute(40, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.Episimi = value));
            builder.AddAttribute(41, "ValueExpression", (Expression<Func<bool>>)(() => Model.Episimi));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "row form-group");
            BuildTextField(builder, 44, "col-md-6", "Αρμοδιότητες", "textarea", Model.Armodiotites, value => Model.Armodiotites = value);
            BuildTextField(builder, 45, "col-md-6", "Σχόλια", "textarea", Model.Scholio, value => Model.Scholio = value);
            builder.CloseElement();

            // The parent section appears only when OnInitializedAsync found at least one parent
            // entry.
            if (GoneasMonadasDto != null)
            {
                builder.OpenComponent<EgFieldSet>(46);
                builder.AddAttribute(47, "Label", "Γονέας Μοναδας");
                builder.AddAttribute(48, "Content", (RenderFragment)BuildGoneasMonadas);
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Shows the parent unit's code, title and type in disabled inputs. The link button opens
        /// the parent's own page in a new tab.
        /// </summary>
        private void BuildGoneasMonadas(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row form-group");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-2");
            builder.AddMarkupContent(4, "<label>Κωδικός Μονάδας</label>");
            BuildReadOnlyInput(builder, 5, GoneasMonadasDto.Kodikos);
            builder.CloseElement();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "col");
            builder.AddMarkupContent(8, "<label>Τιτλος</label>");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "input-group");
            BuildReadOnlyInput(builder, 11, GoneasMonadasDto.Monada);
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "input-group-append");
            builder.OpenElement(14, "a");
            builder.AddAttribute(15, "class", "btn btn-primary mb-0 text-light");
            // For example, GoneasId 7 produces "/Monada/7", which matches this component's route.
            builder.AddAttribute(16, "href", $"/Monada/{GoneasMonadasDto.GoneasId}");
            builder.AddAttribute(17, "target", "_blank");
            builder.AddAttribute(18, "title", "Μετάβαση στη Μοναδα");
            builder.AddMarkupContent(19, "<i class=\"fas fa-directions\"></i>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "col");
            builder.AddMarkupContent(22, "<label>Ειδος Μοναδας</label>");
            BuildReadOnlyInput(builder, 23, GoneasMonadasDto.EidosMonadas);
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Content of the address tab, bound to the same Model fields that OnSaveClicked sends.
        /// </summary>
        private void BuildDieuthynsi(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card-body");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-12 form-group row");
            BuildTextField(builder, 4, "col-md-6", "Περιοχή", "input", Model.Periochi, value => Model.Periochi = value);
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col-md-6");
            builder.AddMarkupContent(7, "<label>Αυτοδιοίκηση</label>");
            // The value type is int?, matching AutodioikisiId, so a cleared selection can hold
            // null. The combo displays Pair.Value and stores Pair.Key.
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(8);
            builder.AddAttribute(9, "Class", "w-100");
            builder.AddAttribute(10, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(11, "Data", Autodioikiseis);
            builder.AddAttribute(12, "TextField", "Value");
            builder.AddAttribute(13, "ValueField", "Key");
            builder.AddAttribute(14, "Filterable", true);
            builder.AddAttribute(15, "ClearButton", true);
            builder.AddAttribute(16, "Value", Model.AutodioikisiId);
            builder.AddAttribute(17, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Model.AutodioikisiId = value));
            builder.AddAttribute(18, "ValueExpression", (Expression<Func<int?>>)(() => Model.AutodioikisiId));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "row col-12 form-group");
            BuildTextField(builder, 21, "col-md-8", "Οδός", "input", Model.Odos, value => Model.Odos = value);
            BuildTextField(builder, 22, "col-md-2", "Αριθμός", "input", Model.Arithmos, value => Model.Arithmos = value);
            BuildTextField(builder, 23, "col-md-2", "Τ.Κ.", "input", Model.TK, value => Model.TK = value);
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Content of the contact tab: four plain text fields written into Model.
        /// </summary>
        private void BuildEpikoinonia(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card-body");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-12 form-group row");
            BuildTextField(builder, 4, "col-md-6", "Σταθερό", "input", Model.Stathero, value => Model.Stathero = value);
            BuildTextField(builder, 5, "col-md-6", "Κινητό", "input", Model.Kinito, value => Model.Kinito = value);
            builder.CloseElement();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "row col-12 form-group");
            BuildTextField(builder, 8, "col-md-6", "Fax", "input", Model.Fax, value => Model.Fax = value);
            BuildTextField(builder, 9, "col-md-6", "Email", "input", Model.Email, value => Model.Email = value);
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Rendered only when Model.Id &gt; 0. The button opens the bulk-positions modal, and the
        /// list below is filtered by the unit's Id.
        /// </summary>
        private void BuildTheseis(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card-body");
            builder.OpenElement(2, "button");
            builder.AddAttribute(3, "class", "btn btn-primary mr-1 px-3 text-uppercase");
            builder.AddAttribute(4, "type", "button");
            builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCreateTheseisClicked));
            builder.AddMarkupContent(6, "<i class=\"fa fa-plus\"></i> Μαζική Δημιουργία Θέσεων");
            builder.CloseElement();
            builder.OpenComponent<TheseisList>(7);
            builder.AddAttribute(8, "MonadaId", Model.Id);
            // The capture runs whenever the child instance is created, which keeps
            // TheseisListComponent pointing at the live instance.
            builder.AddComponentReferenceCapture(9, component => TheseisListComponent = (TheseisList)component);
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Same pattern as BuildTheseis: a button that opens the succession modal, and a list whose
        /// captured reference OnDiadochiCreated later uses.
        /// </summary>
        private void BuildDiadoches(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card-body");
            builder.OpenElement(2, "button");
            builder.AddAttribute(3, "class", "btn btn-primary mr-1 px-3 text-uppercase");
            builder.AddAttribute(4, "type", "button");
            builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCreateDiadochiClicked));
            builder.AddMarkupContent(6, "<i class=\"fa fa-plus\"></i> Δημιουργία Διαδοχής");
            builder.CloseElement();
            builder.OpenComponent<DiadochesMonadasList>(7);
            builder.AddAttribute(8, "MonadaId", Model.Id);
            builder.AddComponentReferenceCapture(9, component => DiadochesMonadasListComponent = (DiadochesMonadasList)component);
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Wraps a label and a bound input in a div. The region gives the inner frames their own
        /// numbering starting at 0, so the caller spends only one sequence number and cannot clash
        /// with these literals.
        /// </summary>
        private void BuildTextField(RenderTreeBuilder builder, int sequence, string cssClass, string label, string element, string value, Action<string> setValue)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", cssClass);
            builder.OpenElement(2, "label");
            builder.AddContent(3, label);
            builder.CloseElement();
            BuildBoundInput(builder, 4, element, value, setValue);
            builder.CloseElement();
            builder.CloseRegion();
        }

        private void BuildBoundInput(RenderTreeBuilder builder, int sequence, string element, string value, Action<string> setValue)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, element);
            if (element == "input")
            {
                builder.AddAttribute(1, "type", "text");
            }
            builder.AddAttribute(2, "class", "form-control");
            builder.AddAttribute(3, "value", BindConverter.FormatValue(value));
            // CreateBinder converts the incoming change value to string and passes it to setValue.
            // The value argument is the existing value the binder uses for conversion.
            builder.AddAttribute(4, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
            // This marks onchange as the event that updates the value attribute, so the renderer
            // keeps the DOM value in step with what the user typed.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Static because it reads no component state. It has no event handler, so nothing typed
        /// here can flow back into any model.
        /// </summary>
        private static void BuildReadOnlyInput(RenderTreeBuilder builder, int sequence, string value)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "text");
            builder.AddAttribute(2, "value", value);
            builder.AddAttribute(3, "class", "form-control");
            // The overload that takes only a name adds a boolean attribute with the value true,
            // which renders the input as disabled.
            builder.AddAttribute(4, "disabled");
            builder.CloseElement();
            builder.CloseRegion();
        }
    }


}
