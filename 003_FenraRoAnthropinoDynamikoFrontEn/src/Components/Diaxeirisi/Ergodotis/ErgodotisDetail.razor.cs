/*
 * A Blazor page that loads, edits and saves one employer record (ErgodotisDto), building all of
 * its UI in C# through RenderTreeBuilder rather than Razor markup. OnInitializedAsync first fills
 * the lookup lists used by the combo boxes, then fetches the record by route id or starts a blank
 * one, and last loads the community list, which depends on the record's AutodioikisiId.
 * BuildRenderTree draws a card with three tabs whose builders bind every input directly to Model
 * properties, so edits change Model in place until OnSaveClicked sends it to Create or Update and
 * replaces it with the returned DTO. Small helpers wrap each widget in its own render region, so
 * every call site can number its frames from zero.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orario;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq.Expressions;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.Ergodotis;

/// <summary>
/// Only authenticated users can reach the page. The int constraint means a non-numeric segment
/// never matches this route, and an id of 0 is how the page is opened for a new employer.
/// </summary>
[Authorize]
[Route("/Diaxeirisi/Ergodotis/{ErgodotisId:int}/")]
[Layout(typeof(FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
public class ErgodotisDetail : ComponentBase
{
    /// <summary>
    /// Comes from the route. A value of 0 selects the create path in OnInitializedAsync and the
    /// "Δημιουργία" heading. Any other value is fetched through ErgodotisHttpService.GetErgodoti.
    /// </summary>
    [Parameter]
    public int ErgodotisId { get; set; }
    /// <summary>
    /// Optional content for the second card's tabs. When the page is reached only through its
    /// route, nothing supplies these, both stay null, and the second card is not rendered.
    /// </summary>
    [Parameter]
    public RenderFragment ErgodotisKadFragment { get; set; }
    [Parameter]
    public RenderFragment ErgodotisTrapezaFragment { get; set; }
    [Inject]
    public ErgodotisHttpService ErgodotisHttpService { get; set; }
    [Inject]
    public ArcheiaErganiHttpService ArcheiaErganiHttpService { get; set; }
    [Inject]
    public PairsProsopikoHttpService PairsHttpService { get; set; }

    [Inject]
    public BlazorAppOptions BlazorAppOptions { get; set; }

    /// <summary>
    /// Blazor injects into non-public properties too. This service is used only once, to fill
    /// Monades for the leave-office combo.
    /// </summary>
    [Inject]
    private MonadaHttpService _monadaHttpService { get; set; }

    /// <summary>
    /// Combo box data sources, each filled once in OnInitializedAsync and never refreshed, except
    /// ErganiKoinotites, which LoadErganiKoinotites reloads whenever the Autodioikisi selection
    /// changes. Any of them may still be null when the first render runs.
    /// </summary>
    public List<Pair<int, string>> EidiErgodoti { get; set; }
    public List<Pair<int, string>> Autodioikiseis { get; set; }
    public List<Pair<int, string>> ErganiIpiresiesSEPE { get; set; }
    public List<Pair<int, string>> ErganiIpiresiesOAED { get; set; }
    public List<ErganiKoinotitaDto> ErganiKoinotites { get; set; }
    public List<Pair<string, string>> IkaYpokatastimata { get; set; }
    public List<Pair<int, string>> Organogrammata { get; set; }
    public List<Pair<int, string>> Doys { get; set; }
    private List<MonadaDto> Monades { get; set; }

    /// <summary>
    /// The record being edited. It stays null until OnInitializedAsync assigns it, and
    /// BuildRenderTree uses that null to show only the loader. After a save it is replaced by the
    /// DTO the service returns.
    /// </summary>
    public ErgodotisDto Model { get; set; }
    public bool IsLoading { get; set; }

    /// <summary>
    /// The awaits run one after another. Blazor renders once at the first incomplete await, and
    /// because Model is still null then, that render shows only the loader. Lookup lists are loaded
    /// before Model is assigned, so the form never appears with empty combos.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;
        EidiErgodoti = await PairsHttpService.GetEnumPairs(nameof(EidosErgodoti));
        Autodioikiseis = await PairsHttpService.GetAutodioikiseis();
        ErganiIpiresiesSEPE = await PairsHttpService.GetErganiIpiresiesSEPECached();
        ErganiIpiresiesOAED = await PairsHttpService.GetErganiIpiresiesOAEDCached();
        Organogrammata = await PairsHttpService.GetOrganogrammata();
        Doys = await PairsHttpService.GetDoys();

        // Asks for up to 9999 units in a single page, which in effect means all of them. If the
        // response or its Data is null, Monades stays null and the combo simply has no items.
        var subset = await _monadaHttpService.GetSubset(new SubsetRequest { Length = 9999 });
        Monades = subset?.Data?.ToList();

        // The IKA branch list is fetched only for the Prd app. BuildVasikaStoixeiaTab checks the
        // same condition and shows a free-text box otherwise, so the list is never read when it
        // was not loaded.
        if (BlazorAppOptions.HrApp == HrApp.Prd)
        {
            IkaYpokatastimata = await PairsHttpService.GetIkaYpokatastimata();
        }

        // 0 is the "new employer" marker from the route. A blank DTO gets Id 0, which
        // OnSaveClicked later treats as "create".
        if (ErgodotisId != 0)
        {
            Model = await ErgodotisHttpService.GetErgodoti(ErgodotisId);
        }
        else
        {
            Model = new ErgodotisDto();
        }

        // Must come after Model is set, because the community list is looked up by
        // Model.AutodioikisiId. For a new record that is whatever the blank DTO holds.
        await LoadErganiKoinotites();
        IsLoading = false;
    }

    /// <summary>
    /// Reloads the communities for the currently selected Autodioikisi. The Autodioikisi combo also
    /// calls this through its onChange argument, after ValueChanged has written the new id into
    /// Model.
    /// </summary>
    private async Task LoadErganiKoinotites()
    {
        ErganiKoinotites = await ArcheiaErganiHttpService.GetErganiKoinotites(Model.AutodioikisiId);
    }

    /// <summary>
    /// Chooses Create or Update by Model.Id, then replaces Model with the returned DTO. If that DTO
    /// carries a nonzero Id, a second click on the same page goes through Update. Neither the route
    /// nor ErgodotisId changes, so the heading still follows the route id.
    /// </summary>
    public async Task OnSaveClicked()
    {
        IsLoading = true;

        if (Model.Id == 0)
        {
            Model = await ErgodotisHttpService.Create(Model);
        }
        else
        {
            Model = await ErgodotisHttpService.Update(Model);
        }

        // Runs only after the awaited save has returned. If Create or Update throws, this call and
        // the IsLoading reset are both skipped.
        PairsHttpService.ClearCachedErgodotes();

        IsLoading = false;
    }

    /// <summary>
    /// The loader is driven by Model being null, not by the IsLoading property, so it shows only
    /// until the first load assigns Model. Everything inside the section depends on Model and is
    /// skipped while it is null.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EgLoader>(0);
        builder.AddAttribute(1, "IsLoading", Model == null);
        builder.CloseComponent();

        builder.OpenElement(2, "section");
        if (Model != null)
        {
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "card");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card-header gradient-header d-flex py-1");
            builder.OpenElement(7, "a");
            builder.AddAttribute(8, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
            builder.AddAttribute(9, "href", "/Diaxeirisi/Ergodotis");
            builder.AddMarkupContent(10, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
            builder.CloseElement();
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "card-title mr-auto my-auto");
            builder.OpenElement(13, "h4");
            builder.AddAttribute(14, "class", "card-title py-1 my-auto mr-auto");
            // The heading follows the route id, not Model.Id.
            builder.AddContent(15, ErgodotisId == 0 ? "Δημιουργία Εργοδότη" : "Επεξεργασία Εργοδότη");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "card-body");
            builder.OpenComponent<TelerikTabStrip>(18);
            // Each tab's content is a method group converted to RenderFragment. Tab content is
            // therefore rebuilt from Model on every render, and edits on one tab are still present
            // when another tab is viewed.
            builder.AddAttribute(19, "ChildContent", (RenderFragment)(tabs =>
            {
                AddTab(tabs, 0, "Βασικά Στοιχεία", BuildVasikaStoixeiaTab);
                AddTab(tabs, 1, "ΕΑΠ/Εργάνη", BuildErganiTab);
                AddTab(tabs, 2, "Λοιπά", BuildLoipaTab);
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "card-footer  d-flex flex-wrap align-items-center justify-content-center ");
            builder.OpenElement(22, "button");
            builder.AddAttribute(23, "class", "btn btn-primary mb-0 mr-2 px-3");
            builder.AddAttribute(24, "type", "button");
            // The receiver `this` makes Blazor re-render the component once the async save
            // completes, which shows the DTO that replaced Model.
            builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
            builder.AddMarkupContent(26, "<i class=\"fas fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            // The second card, with its header and tab strip, appears if at least one fragment is
            // supplied. Each tab is added only for a non-null fragment, so the strip can have one
            // or two tabs.
            if (ErgodotisKadFragment != null || ErgodotisTrapezaFragment != null)
            {
                builder.OpenElement(27, "div");
                builder.AddAttribute(28, "class", "card");
                builder.AddMarkupContent(29, "<div class=\"card-header gradient-header d-flex py-1\"><div class=\"card-title mr-auto my-auto\"><h4 class=\"card-title py-1 my-auto mr-auto\">Στοιχεία</h4></div></div>");
                builder.OpenElement(30, "div");
                builder.AddAttribute(31, "class", "card-body");
                builder.OpenComponent<TelerikTabStrip>(32);
                builder.AddAttribute(33, "ChildContent", (RenderFragment)(tabs =>
                {
                    if (ErgodotisKadFragment != null)
                    {
                        // Sequences 0 and 1 stay fixed even when one tab is missing. Each AddTab
                        // call opens its own region, so the diff stays stable either way.
                        AddTab(tabs, 0, "ΚΑΔ", ErgodotisKadFragment);
                    }
                    if (ErgodotisTrapezaFragment != null)
                    {
                        AddTab(tabs, 1, "Λογαριασμοί", ErgodotisTrapezaFragment);
                    }
                }));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Builds the basic-data tab as Bootstrap rows. In the first row the widths 3+2+2+2+3 add up to
    /// the 12-column grid. Every input writes straight into Model through its setter lambda.
    /// </summary>
    private void BuildVasikaStoixeiaTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row form-group mb-1");
        AddColumn(builder, 2, "col-md-3", "Περιγραφή", input => AddTextInput(input, 0, Model.Perigrafi, value => Model.Perigrafi = value));
        AddColumn(builder, 3, "col-md-2", "ΑΦΜ", input => AddTextInput(input, 0, Model.AFM, value => Model.AFM = value));
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "col-md-2");
        builder.OpenElement(6, "label");
        builder.AddContent(7, "AME ");
        // The tooltip helper below finds this icon through the "#ameToolTip" selector, so the id
        // and the selector must change together.
        builder.AddMarkupContent(8, "<span id=\"ameToolTip\"><i id=\"ameToolTip\" class=\"far fa-question-circle text-info\"></i></span>");
        AddTooltip(builder, 9, "#ameToolTip", context => tooltip => tooltip.AddMarkupContent(0, "<p>Αριθμός Μητρώου Εργοδότη</p>"));
        builder.CloseElement();
        AddTextInput(builder, 10, Model.AME, value => Model.AME = value);
        builder.CloseElement();
        AddColumn(builder, 11, "col-md-2", "Συντομογραφία", input => AddTextInput(input, 0, Model.Syntomografia, value => Model.Syntomografia = value));
        AddColumn(builder, 12, "col-md-3", "Οργανόγραμμα", combo => AddComboBox(combo, 0, Organogrammata, "Key", "Value",
            Model.OrganogrammaId, value => Model.OrganogrammaId = value, () => Model.OrganogrammaId, false));
        builder.CloseElement();

        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "row form-group mb-1");
        AddColumn(builder, 15, "form-group col", "Μονάδα Υπεύθυνη για Άδειες ", combo => AddComboBox(combo, 0, Monades, "Id", "Titlos",
            Model.MonadaIdGrafeiouAdeion, value => Model.MonadaIdGrafeiouAdeion = value, () => Model.MonadaIdGrafeiouAdeion, true));
        builder.CloseElement();

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "row form-group mb-1");
        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "col-md-3");
        builder.AddMarkupContent(20, "<label>Κωδικός Υπ. ΙΚΑ</label>");
        // Must match the condition used in OnInitializedAsync. In Prd, a combo picks from
        // IkaYpokatastimata. Elsewhere the code is typed as free text into the same Model
        // property.
        if (BlazorAppOptions.HrApp == HrApp.Prd)
        {
            AddComboBox(builder, 21, IkaYpokatastimata, "Key", "Value",
                Model.IkaYpokatastimaKodikos, value => Model.IkaYpokatastimaKodikos = value, () => Model.IkaYpokatastimaKodikos, false);
        }
        else
        {
            AddTextInput(builder, 22, Model.IkaYpokatastimaKodikos, value => Model.IkaYpokatastimaKodikos = value);
        }
        builder.CloseElement();

        builder.OpenElement(23, "div");
        // The width shrinks from 5 to 3 when the population column is shown, so the row still adds
        // up to 12. With population: IKA 3 + type 3 + population 2 + Autodioikisi 2 + Paramethorio
        // 2 = 12. Without it: 3 + 5 + 2 + 2 = 12.
        builder.AddAttribute(24, "class", Model.EidosErgodoti == EidosErgodoti.OrganismosTopikisAftodiioikisis ? "col-md-3" : "col-md-5");
        builder.OpenElement(25, "label");
        builder.AddAttribute(26, "class", "d-flex align-items-center justify-content-between");
        builder.AddContent(27, "Είδος Εργοδότη");
        // Only a display badge. The DimosiouDikaiou flag is read here and is not editable on this
        // page.
        if (Model.DimosiouDikaiou)
        {
            builder.AddMarkupContent(28, "<span class=\"badge badge-info\" style=\"padding: 0.2rem 0.4rem;\"><i class=\"fas fa-info-circle\"></i> ΔΗΜΟΣΙΟΥ ΔΙΚΑΙΟΥ</span>");
        }
        builder.CloseElement();
        // Changing the type re-renders the tab, which adds or removes the population column and
        // changes this column's width in the same pass.
        AddComboBox(builder, 29, EidiErgodoti, "Key", "Value",
            Model.EidosErgodoti, value => Model.EidosErgodoti = value, () => Model.EidosErgodoti, false);
        builder.CloseElement();

        // Population is edited only for this employer type. Switching to another type hides the
        // input but leaves any value already stored in Model.Plithismos.
        if (Model.EidosErgodoti == EidosErgodoti.OrganismosTopikisAftodiioikisis)
        {
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "col-md-2");
            builder.AddMarkupContent(32, "<label>Πληθυσμός</label>");
            builder.OpenElement(33, "input");
            builder.AddAttribute(34, "class", "form-control");
            builder.AddAttribute(35, "type", "number");
            // This is the same frame shape that @bind produces for an int? on a number input.
            // Invariant culture keeps the value format fixed regardless of the UI culture, and an
            // empty box binds as null.
            builder.AddAttribute(36, "value", BindConverter.FormatValue(Model.Plithismos, CultureInfo.InvariantCulture));
            builder.AddAttribute(37, "onchange", EventCallback.Factory.CreateBinder(this, (int? value) => Model.Plithismos = value, Model.Plithismos, CultureInfo.InvariantCulture));
            // Tells the renderer that the onchange handler updates the value attribute, so the DOM
            // value and the model stay in step during diffing.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
        }

        // The only combo with an onChange callback. After the user picks a different Autodioikisi,
        // the community list on the Ergani tab is reloaded for it.
        AddColumn(builder, 38, "col-md-2", "Αυτοδιοίκηση", combo => AddComboBox(combo, 0, Autodioikiseis, "Key", "Value",
            Model.AutodioikisiId, value => Model.AutodioikisiId = value, () => Model.AutodioikisiId, true, LoadErganiKoinotites));

        builder.OpenElement(39, "div");
        builder.AddAttribute(40, "class", "col-md-2 d-flex flex-column");
        builder.OpenElement(41, "label");
        builder.AddContent(42, "Παραμεθώριο ");
        builder.AddMarkupContent(43, "<span id=\"paramethorioToolTip\"><i id=\"paramethorioToolTip\" class=\"far fa-question-circle text-info\"></i></span>");
        AddTooltip(builder, 44, "#paramethorioToolTip", context => tooltip =>
        {
            tooltip.OpenElement(0, "p");
            tooltip.AddContent(1, "Χρησιμοποιείται κατά τον Υπολογισμό των Ορίων για Αδείες Τύπου '");
            // The tooltip text includes the Kanoniki leave type's description from EnumHelper, so
            // it matches however that enum value is labelled elsewhere.
            tooltip.AddContent(2, EnumHelper.GetDescription(TyposAdeias.Kanoniki));
            tooltip.AddContent(3, "'");
            tooltip.CloseElement();
        });
        builder.CloseElement();
        // Value, ValueChanged and ValueExpression together are what @bind-Value would generate.
        // ValueExpression points the Telerik switch at the model field it edits.
        builder.OpenComponent<TelerikSwitch<bool>>(45);
        builder.AddAttribute(46, "Value", Model.Paramethorio);
        builder.AddAttribute(47, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.Paramethorio = value));
        builder.AddAttribute(48, "ValueExpression", (Expression<Func<bool>>)(() => Model.Paramethorio));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // A null css class leaves the field set's Class attribute unset.
        AddFieldSet(builder, 49, "Στοιχεία Επικοινωνίας", null, content =>
        {
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "row form-group");
            AddColumn(content, 2, "col-md-4", "Περιοχή", input => AddTextInput(input, 0, Model.Periochi, value => Model.Periochi = value));
            AddColumn(content, 3, "col-md-4", "Οδός", input => AddTextInput(input, 0, Model.Odos, value => Model.Odos = value));
            AddColumn(content, 4, "col-md-2", "Αριθμός", input => AddTextInput(input, 0, Model.Arithmos, value => Model.Arithmos = value));
            AddColumn(content, 5, "col-md-2", "Τ.Κ.", input => AddTextInput(input, 0, Model.TK, value => Model.TK = value));
            content.CloseElement();
            content.OpenElement(6, "div");
            content.AddAttribute(7, "class", "row form-group");
            AddColumn(content, 8, "col-md-3", "Σταθερό", input => AddTextInput(input, 0, Model.Stathero, value => Model.Stathero = value));
            AddColumn(content, 9, "col-md-3", "Κινητό", input => AddTextInput(input, 0, Model.Kinito, value => Model.Kinito = value));
            AddColumn(content, 10, "col-md-3", "FAX", input => AddTextInput(input, 0, Model.Fax, value => Model.Fax = value));
            AddColumn(content, 11, "col-md-3", "Email", input => AddTextInput(input, 0, Model.Email, value => Model.Email = value));
            content.CloseElement();
        });
    }

    /// <summary>
    /// Builds the Ergani tab. The community combo reads ErganiKoinotites, so its options depend on
    /// the Autodioikisi chosen on the basic-data tab. Its items use Id/Perigrafi fields instead of
    /// Key/Value.
    /// </summary>
    private void BuildErganiTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row form-group mb-1");
        AddColumn(builder, 2, "col-md-3", "Κωδικός Οργανισμού ΕΑΠ", input => AddTextInput(input, 0, Model.KodikosOrganismouEAP, value => Model.KodikosOrganismouEAP = value));

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "col-md-3");
        builder.AddMarkupContent(5, "<label class=\"d-flex align-items-center\">Ergani Κωδικός Εργοδότη <span class=\"ml-1 erganiKodikosErgodoti\"><i class=\"fa-regular fa-circle-question\"></i></span></label>");
        AddTextInput(builder, 6, Model.ErganiKodikosErgodoti, value => Model.ErganiKodikosErgodoti = value);
        // Unlike AddTooltip, this tooltip is built directly, without the click trigger, width or
        // position settings. It targets the span by class rather than by id.
        builder.OpenComponent<TelerikTooltip>(7);
        builder.AddAttribute(8, "TargetSelector", "span.erganiKodikosErgodoti");
        builder.AddAttribute(9, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltip =>
            tooltip.AddMarkupContent(0, "<p>Ο κωδικός αυτός είναι διαθέσιμος στον Εργάνη στην καρτέλα Μητρώα > Στοιχεία Εργοδότη και αντιστοιχεί στο πεδίο ΑΑ.</p>")));
        builder.CloseComponent();
        builder.CloseElement();

        AddColumn(builder, 10, "col-md-3", "Ergani Username", input => AddTextInput(input, 0, Model.ErganiUsername, value => Model.ErganiUsername = value));
        AddColumn(builder, 11, "col-md-3", "Ergani Password", input => AddTextInput(input, 0, Model.ErganiPassword, value => Model.ErganiPassword = value));
        AddColumn(builder, 12, "col-md-3", "Εργάνη Υπηρεσία ΣΕΠΕ", combo => AddComboBox(combo, 0, ErganiIpiresiesSEPE, "Key", "Value",
            Model.ErganiIpiresiaSEPEId, value => Model.ErganiIpiresiaSEPEId = value, () => Model.ErganiIpiresiaSEPEId, true));
        AddColumn(builder, 13, "col-md-3", "Εργάνη Υπηρεσία ΟΑΕΔ", combo => AddComboBox(combo, 0, ErganiIpiresiesOAED, "Key", "Value",
            Model.ErganiIpiresiaOAEDId, value => Model.ErganiIpiresiaOAEDId = value, () => Model.ErganiIpiresiaOAEDId, true));
        AddColumn(builder, 14, "col-md-3", "Εργάνη Δημοτική / Τοπική Κοινότητα", combo => AddComboBox(combo, 0, ErganiKoinotites, "Id", "Perigrafi",
            Model.ErganiKoinotitaId, value => Model.ErganiKoinotitaId = value, () => Model.ErganiKoinotitaId, true));
        AddColumn(builder, 15, "col-md-3", "Εργάνη ΚΑΔ Κύριας Δραστηριότητας Παραρτήματος", input => AddTextInput(input, 0, Model.ErganiKadKyriasDrastiriotitas, value => Model.ErganiKadKyriasDrastiriotitas = value));
        builder.CloseElement();

        // The "col-12" class makes this field set span the full width below the row of Ergani
        // codes.
        AddFieldSet(builder, 16, "Βεβαιών Εργάνη", "col-12", content =>
        {
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "row form-group mb-1");
            AddColumn(content, 2, "col-md-6", "Επώνυμο", input => AddTextInput(input, 0, Model.VevaionErganiEponimo, value => Model.VevaionErganiEponimo = value));
            AddColumn(content, 3, "col-md-6", "Όνομα", input => AddTextInput(input, 0, Model.VevaionErganiOnoma, value => Model.VevaionErganiOnoma = value));
            AddColumn(content, 4, "col-md-6", "Ιδιότητα", input => AddTextInput(input, 0, Model.VevaionErganiIdiotita, value => Model.VevaionErganiIdiotita = value));
            AddColumn(content, 5, "col-md-6", "Α.Φ.Μ Ιδιότητας", input => AddTextInput(input, 0, Model.VevaionErganiAfm, value => Model.VevaionErganiAfm = value));
            AddColumn(content, 6, "col-md-12", "Δ.Ο.Υ", combo => AddComboBox(combo, 0, Doys, "Key", "Value",
                Model.VevaionErganiDoyId, value => Model.VevaionErganiDoyId = value, () => Model.VevaionErganiDoyId, true));
            AddColumn(content, 7, "col-md-12", "Διεύθυνση", input => AddTextInput(input, 0, Model.VevaionErganiDiefthynsi, value => Model.VevaionErganiDiefthynsi = value));
            AddColumn(content, 8, "col-md-12", "Τηλέφωνο", input => AddTextInput(input, 0, Model.VevaionErganiTilefono, value => Model.VevaionErganiTilefono = value));
            content.CloseElement();
        });
    }

    /// <summary>
    /// Builds the "other" tab: four field sets in a wrapping flex row. flex-grow-1 lets them share
    /// the free width, and mr-1 gives the first two a gap on their right.
    /// </summary>
    private void BuildLoipaTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex justify-content-between align-items-stretch flex-wrap");

        AddFieldSet(builder, 2, "Νόμιμος Εκπρόσωπος", "mr-1 flex-grow-1", content =>
        {
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "row form-group mb-1");
            AddColumn(content, 2, "col-md-12", "Όνομα", input => AddTextInput(input, 0, Model.EkprosoposOnoma, value => Model.EkprosoposOnoma = value));
            AddColumn(content, 3, "col-md-12", "Επώνυμο", input => AddTextInput(input, 0, Model.EkprosoposEponimo, value => Model.EkprosoposEponimo = value));
            AddColumn(content, 4, "col-md-12", "Α.Φ.Μ", input => AddTextInput(input, 0, Model.EkprosoposAfm, value => Model.EkprosoposAfm = value));
            AddColumn(content, 5, "col-md-12", "Δ.Ο.Υ", combo => AddComboBox(combo, 0, Doys, "Key", "Value",
                Model.EkprosoposDoyId, value => Model.EkprosoposDoyId = value, () => Model.EkprosoposDoyId, true));
            AddColumn(content, 6, "col-md-12", "Τηλέφωνα", input => AddTextInput(input, 0, Model.EkprosoposTilefona, value => Model.EkprosoposTilefona = value));
            content.CloseElement();
        });

        AddFieldSet(builder, 3, "Ιατρός Εργασίας", "mr-1 flex-grow-1", content =>
        {
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "row form-group mb-1");
            AddColumn(content, 2, "col-md-12", "Επώνυμο", input => AddTextInput(input, 0, Model.IatrosErgasiasEponimo, value => Model.IatrosErgasiasEponimo = value));
            AddColumn(content, 3, "col-md-12", "Όνομα", input => AddTextInput(input, 0, Model.IatrosErgasiasOnoma, value => Model.IatrosErgasiasOnoma = value));
            AddColumn(content, 4, "col-md-12", "Α.Φ.Μ", input => AddTextInput(input, 0, Model.IatrosErgasiasAfm, value => Model.IatrosErgasiasAfm = value));
            AddColumn(content, 5, "col-md-12", "Ετήσιες Ώρες", input => AddTextInput(input, 0, Model.IatrosErgasiasEtisiesOres, value => Model.IatrosErgasiasEtisiesOres = value));
            AddColumn(content, 6, "col-md-12", "Αρ. Πρωτ. κατάθεσης Δικ/κων", input => AddTextInput(input, 0, Model.IatrosErgasiasArProtocolDikaiologitikon, value => Model.IatrosErgasiasArProtocolDikaiologitikon = value));
            // The date picker is bound to a nullable DateTime, so clearing it stores null in the
            // model.
            AddColumn(content, 7, "col-md-12", "Ημ. Πρωτ. κατάθεσης Δικ/κων", picker => AddDatePicker(picker, 0,
                Model.IatrosErgasiasIsxysEosDikaiologitikon, value => Model.IatrosErgasiasIsxysEosDikaiologitikon = value, () => Model.IatrosErgasiasIsxysEosDikaiologitikon));
            // OrarioDd reports an int? id, and the setter takes .Value of it before storing it in
            // the model.
            AddColumn(content, 8, "col-md-12", "Ωράριο", orario => AddOrario(orario, 0,
                Model.IatrosErgasiasOrarioId, orarioId => Model.IatrosErgasiasOrarioId = orarioId.Value));
            content.CloseElement();
        });

        AddFieldSet(builder, 4, "Τεχνικός Ασφαλείας", "flex-grow-1", content =>
        {
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "row form-group mb-1");
            AddColumn(content, 2, "col-md-12", "Επώνυμο", input => AddTextInput(input, 0, Model.TexnikosAsfaleiasEponimo, value => Model.TexnikosAsfaleiasEponimo = value));
            AddColumn(content, 3, "col-md-12", "Όνομα", input => AddTextInput(input, 0, Model.TexnikosAsfaleiasOnoma, value => Model.TexnikosAsfaleiasOnoma = value));
            AddColumn(content, 4, "col-md-12", "Α.Φ.Μ", input => AddTextInput(input, 0, Model.TexnikosAsfaleiasAfm, value => Model.TexnikosAsfaleiasAfm = value));
            AddColumn(content, 5, "col-md-12", "Ετήσιες Ώρες", input => AddTextInput(input, 0, Model.TexnikosAsfaleiasEtisiesOres, value => Model.TexnikosAsfaleiasEtisiesOres = value));
            AddColumn(content, 6, "col-md-12", "Αρ. Πρωτ. κατάθεσης Δικ/κων", input => AddTextInput(input, 0, Model.TexnikosAsfaleiasArProtocolDikaiologitikon, value => Model.TexnikosAsfaleiasArProtocolDikaiologitikon = value));
            AddColumn(content, 7, "col-md-12", "Ημ. Πρωτ. κατάθεσης Δικ/κων", picker => AddDatePicker(picker, 0,
                Model.TexnikosAsfaleiasIsxysEosDikaiologitikon, value => Model.TexnikosAsfaleiasIsxysEosDikaiologitikon = value, () => Model.TexnikosAsfaleiasIsxysEosDikaiologitikon));
            AddColumn(content, 8, "col-md-12", "Ωράριο", orario => AddOrario(orario, 0,
                Model.TexnikosAsfaleiasOrarioId, orarioId => Model.TexnikosAsfaleiasOrarioId = orarioId.Value));
            content.CloseElement();
        });

        AddFieldSet(builder, 5, "ΑΠΔ", "flex-grow-1", content =>
        {
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "row form-group mb-1");
            AddColumn(content, 2, "col-md-12", "Περιγραφή Υπογράφοντα Βεβαίωσης ΑΠΔ", input => AddTextInput(input, 0, Model.ApdPerigrafiYpografonta, value => Model.ApdPerigrafiYpografonta = value));
            content.CloseElement();
        });

        builder.CloseElement();
    }

    /// <summary>
    /// Wraps the tab in its own region so the frame numbers 0–2 inside it are scoped to the region.
    /// Callers only need distinct sequences among their siblings.
    /// </summary>
    private static void AddTab(RenderTreeBuilder builder, int sequence, string title, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TabStripTab>(0);
        builder.AddAttribute(1, "Title", title);
        builder.AddAttribute(2, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Omits the Class attribute when cssClass is null instead of passing null. Content is handed
    /// to EgFieldSet as a RenderFragment, which that component renders.
    /// </summary>
    private static void AddFieldSet(RenderTreeBuilder builder, int sequence, string label, string cssClass, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<EgFieldSet>(0);
        builder.AddAttribute(1, "Label", label);
        if (cssClass != null)
        {
            builder.AddAttribute(2, "Class", cssClass);
        }
        builder.AddAttribute(3, "Content", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Emits a div with the column class, a label, and then the supplied fragment. Every form field
    /// on the three tabs goes through this.
    /// </summary>
    private static void AddColumn(RenderTreeBuilder builder, int sequence, string columnClass, string label, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", columnClass);
        // The label is inserted as markup, not as encoded text, so the string is treated as HTML.
        // Every caller here passes a literal.
        builder.AddMarkupContent(2, $"<label>{label}</label>");
        builder.AddContent(3, content);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Builds a tooltip that opens on click, is 300px wide and sits below its target.
    /// targetSelector is a CSS selector, for example "#paramethorioToolTip", so it can match
    /// several elements.
    /// </summary>
    private static void AddTooltip(RenderTreeBuilder builder, int sequence, string targetSelector, RenderFragment<TooltipTemplateContext> template)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikTooltip>(0);
        builder.AddAttribute(1, "TargetSelector", targetSelector);
        builder.AddAttribute(2, "ShowOn", TooltipShowEvent.Click);
        builder.AddAttribute(3, "Width", "300px");
        builder.AddAttribute(4, "Position", TooltipPosition.Bottom);
        builder.AddAttribute(5, "Template", template);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders a text input that commits on change, that is, when the field loses focus after an
    /// edit, not on each keystroke. BindConverter.FormatValue turns a null string into no value, so
    /// an empty box is shown for missing data.
    /// </summary>
    private void AddTextInput(RenderTreeBuilder builder, int sequence, string value, Action<string> setValue)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "class", "form-control w-100");
        builder.AddAttribute(2, "type", "text");
        builder.AddAttribute(3, "value", BindConverter.FormatValue(value));
        // CreateBinder reads the changed string from the event and passes it to setValue. Because
        // the receiver is the component, Blazor re-renders after every commit.
        builder.AddAttribute(4, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Generic wrapper around TelerikComboBox. TItem and TValue are inferred from the data list and
    /// the bound Model property. valueField and textField name properties of TItem, such as
    /// Key/Value on Pair or Id/Titlos on MonadaDto.
    /// </summary>
    private void AddComboBox<TItem, TValue>(RenderTreeBuilder builder, int sequence, IEnumerable<TItem> data, string valueField, string textField,
        TValue value, Action<TValue> setValue, Expression<Func<TValue>> valueExpression, bool clearButton, Func<Task> onChange = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikComboBox<TItem, TValue>>(0);
        builder.AddAttribute(1, "Class", "w-100");
        // Contains filtering matches the typed text anywhere in the item's text, not only at its
        // start.
        builder.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(3, "Data", data);
        builder.AddAttribute(4, "ValueField", valueField);
        builder.AddAttribute(5, "TextField", textField);
        builder.AddAttribute(6, "Placeholder", "Επιλογή...");
        builder.AddAttribute(7, "Filterable", true);
        // The clear button is requested only where the caller passes true. The Organogramma, IKA
        // and employer-type combos pass false.
        if (clearButton)
        {
            builder.AddAttribute(8, "ClearButton", true);
        }
        if (onChange != null)
        {
            // Fixed sequence 9 works whether or not this attribute is present, because sequence
            // numbers only need to be constant per source location.
            builder.AddAttribute(9, "OnChange", EventCallback.Factory.Create<object>(this, onChange));
        }
        // Value, ValueChanged and ValueExpression mirror what @bind-Value generates. setValue
        // writes the choice into Model, and valueExpression identifies that same field for the
        // component.
        builder.AddAttribute(10, "Value", value);
        builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<TValue>(this, setValue));
        builder.AddAttribute(12, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Binds a Telerik date picker to a nullable DateTime through the same
    /// Value/ValueChanged/ValueExpression trio used by the combo wrapper.
    /// </summary>
    private void AddDatePicker(RenderTreeBuilder builder, int sequence, DateTime? value, Action<DateTime?> setValue, Expression<Func<DateTime?>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(0);
        builder.AddAttribute(1, "Class", "form-control");
        builder.AddAttribute(2, "Value", value);
        builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, setValue));
        builder.AddAttribute(4, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Passes the current schedule id to OrarioDd and forwards its OnOrarioChanged callback to the
    /// caller's setter. The receiver `this` re-renders the page after each change.
    /// </summary>
    private void AddOrario(RenderTreeBuilder builder, int sequence, int? orarioId, Action<int?> setOrarioId)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<OrarioDd>(0);
        builder.AddAttribute(1, "OrarioId", orarioId);
        builder.AddAttribute(2, "OnOrarioChanged", EventCallback.Factory.Create<int?>(this, setOrarioId));
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
