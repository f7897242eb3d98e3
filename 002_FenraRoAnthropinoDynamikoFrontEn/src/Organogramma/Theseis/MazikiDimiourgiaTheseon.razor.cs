/*
 * Lets a user create several positions at once under the unit passed in as Model, each with its
 * own placement, and send them to the server in one call. OnInitializedAsync loads employees with
 * Katastasi 1, the position types and the organogram versions, and preselects the version flagged
 * Trechon. Entering a count builds TheseisList from the selected version's dates. The bulk Apo/Eos
 * pickers overwrite those dates on every row, and the grid edits each row directly. OnTheseisSave
 * checks every row against the version's range, posts the list, clears it and raises
 * TheseisCreated. The render tree is built by hand, and helpers wrap each control in its own
 * region so inner sequence numbers can restart at 0.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Theseis;

[Layout(typeof(MainLayout))]
public class MazikiDimiourgiaTheseon : ComponentBase
{
    #region Injects
    [Inject]
    public OrganogrammaHttpService OrganogrammaHttpService { get; set; } = default!;

    [Inject]
    public TopothetisiHttpService TopothetisiHttpService { get; set; } = default!;

    [Inject]
    public ThesiHttpService ThesiHttpService { get; set; } = default!;

    [Inject]
    public ErgazomenosHttpService ErgazomenosHttpService { get; set; } = default!;

    [Inject]
    public IToaster Toaster { get; set; } = default!;
    #endregion

    #region Parameters

    [Parameter]
    public MonadaDto Model { get; set; } = default!;

    /// <summary>
    /// Raised after a successful bulk save, and only when the parent has bound a handler.
    /// </summary>
    [Parameter]
    public EventCallback TheseisCreated { get; set; }

    #endregion

    #region UI State Members

    /// <summary>
    /// Feeds the EgLoader's IsLoading attribute, so the loader shows only while the bulk-create
    /// request is awaited.
    /// </summary>
    public bool IsMassCreatingTheseis { get; set; } = false;
    #endregion

    #region Data Members

    /// <summary>
    /// One DTO per position to create. OnPlithosChanged replaces the whole list whenever the count
    /// changes, which drops any edits already made in the grid, and a successful save empties it.
    /// </summary>
    public List<ThesiCreateMeTopothetisiDto> TheseisList { get; set; } = new();

    public List<OrganogrammaVersionDto>? OrganogrammaVersions { get; set; }
    /// <summary>
    /// Two-way bound to the version combo box; it becomes null when the user clears the combo,
    /// which disables the count input.
    /// </summary>
    public int? SelectedOrganogrammaVersionId { get; set; }

    /// <summary>
    /// Set only when the count input parses and a version is selected. The grid and the save button
    /// render only while it is greater than zero.
    /// </summary>
    public int? PlithosTheseon { get; set; }

    /// <summary>
    /// Starts as the unit's title and is used as the prefix of generated row titles. Editing it
    /// after the rows exist does not rename them, because titles are built only in
    /// OnPlithosChanged.
    /// </summary>
    public string? PerigrafiTheseon { get; set; }

    /// <summary>
    /// Key/value pairs built from ErgazomenoiSubset for the per-row employee combo box; Key is the
    /// employee Id.
    /// </summary>
    public List<Pair<int, string>> ErgazomenoiDropdownList { get; set; } = new();
    public Subset<ErgazomenosDto> ErgazomenoiSubset { get; set; } = default!;
    /// <summary>
    /// StartIndex 0 with Length 100000 asks for up to 100000 rows in a single page.
    /// OnInitializedAsync adds the Katastasi filter before the request is sent.
    /// </summary>
    public SubsetRequest SubsetRequestErgazomenosTopothetisis { get; set; } = new SubsetRequest()
    {
        StartIndex = 0,
        Length = 100000,
        Filters = new List<PropertyFilter>(),
        Sorts = new List<PropertySort>()
    };

    /// <summary>
    /// Bulk dates shown above the grid. Changing them through the pickers copies the value into
    /// every row, and picking a version sets both fields from that version's range.
    /// </summary>
    public DateTime? ApoMazikiTopothetisiDate { get; set; }
    public DateTime? EosMazikiTopothetisiDate { get; set; }

    /// <summary>
    /// Nullable enum values paired with their descriptions, feeding the per-row type combo box
    /// through its Key/Value fields.
    /// </summary>
    public List<Pair<TyposThesis?, string>> TypoiThesis { get; set; } = default!;

    #endregion

    #region Computed Members

    /// <summary>
    /// Returns null when the versions are not loaded or the list is empty, when no id is selected,
    /// or when no loaded version has the selected id.
    /// </summary>
    public OrganogrammaVersionDto? SelectedOrganogrammaVersion
    {
        get
        {
            if (this.OrganogrammaVersions is not null && this.OrganogrammaVersions.Any())
            {
                if (SelectedOrganogrammaVersionId.HasValue)
                {
                    return this.OrganogrammaVersions.FirstOrDefault(ov => ov.Id == SelectedOrganogrammaVersionId.Value);
                }
            }
            return null;
        }
    }

    #endregion

    #region Lifecycle

    /// <summary>
    /// Model must already be set, since its Titlos, OrganogrammaId and Id are read here and later.
    /// Employees are loaded first, then the versions.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        this.PerigrafiTheseon = Model.Titlos;

        // The filter is put into the shared request object before the fetch, so the employee list
        // is narrowed on the server side.
        FilterHelper.SetFilter(SubsetRequestErgazomenosTopothetisis, "Katastasi", 1.ToString());

        this.ErgazomenoiSubset = await this.ErgazomenosHttpService.GetSubsetErgazomenos(SubsetRequestErgazomenosTopothetisis);
        // A null PerigrafiForUI becomes an empty string, so the combo box never shows a null text.
        this.ErgazomenoiDropdownList = this.ErgazomenoiSubset.Data.Select(x => new Pair<int, string>(x.Id, x.PerigrafiForUI ?? "")).ToList();

        this.TypoiThesis = EnumHelper.GetDescriptionsListEnumNullable<TyposThesis>();

        this.OrganogrammaVersions = await this.OrganogrammaHttpService.GetOrganogrammaVersionsAsync(Model.OrganogrammaId);
        // Picks the first version whose Trechon is true. If none matches, the id stays null and
        // the count input stays disabled until the user picks a version. The bulk dates are not
        // filled in here.
        this.SelectedOrganogrammaVersionId = this.OrganogrammaVersions.FirstOrDefault(x => x.Trechon.HasValue && x.Trechon.Value)?.Id;
    }
    #endregion

    #region Event Handler

    /// <summary>
    /// Runs from the combo box's OnChange and reads the version through the id that ValueChanged
    /// has stored. When the selection was cleared, the bulk dates keep their previous values.
    /// Setting the fields here does not change rows that already exist.
    /// </summary>
    private void OnOrganogrammaVersionChanged()
    {
        if (this.SelectedOrganogrammaVersion is not null)
        {
            this.ApoMazikiTopothetisiDate = this.SelectedOrganogrammaVersion.Apo;
            this.EosMazikiTopothetisiDate = this.SelectedOrganogrammaVersion.Eos;
        }
    }

    /// <summary>
    /// Does nothing when there are no rows or the picker was cleared. Otherwise every row's Apo is
    /// replaced, including dates the user edited by hand in the grid.
    /// </summary>
    private void OnApoMazikiDateChanged()
    {
        if (this.TheseisList?.Any() == true)
        {
            if (this.ApoMazikiTopothetisiDate.HasValue)
            {
                foreach (var thesis in this.TheseisList)
                {
                    thesis.Apo = this.ApoMazikiTopothetisiDate.Value;
                }
            }
        }
    }

    /// <summary>
    /// Same rule as the Apo handler, applied to each row's Eos.
    /// </summary>
    private void OnEosMazikiDateChanged()
    {
        if (this.TheseisList?.Any() == true)
        {
            if (this.EosMazikiTopothetisiDate.HasValue)
            {
                foreach (var thesis in this.TheseisList)
                {
                    thesis.Eos = this.EosMazikiTopothetisiDate.Value;
                }
            }
        }
    }

    /// <summary>
    /// The raw input value is cast to a string and parsed. Empty or non-numeric text, or no
    /// selected version, leaves the count and the rows untouched. The 1–50 bounds exist only as
    /// HTML attributes, so a parsed 0 or a negative number yields an empty list and hides the grid.
    /// For example, count 3 with description "X" gives rows titled "X ΘΕΣΗ 1 (today)" through "X
    /// ΘΕΣΗ 3 (today)".
    /// </summary>
    private void OnPlithosChanged(ChangeEventArgs args)
    {
        if (int.TryParse((string?)args.Value, out int plithos) &&
            SelectedOrganogrammaVersionId.HasValue)
        {
            this.PlithosTheseon = plithos;
            this.TheseisList = new List<ThesiCreateMeTopothetisiDto>();

            for (int i = 0; i < this.PlithosTheseon.Value; i++)
            {
                // Id 0 marks a new record. Apo and Eos start from the selected version's range
                // rather than from the bulk pickers, and "Λήξη Τοποθετήσεων" starts off.
                this.TheseisList.Add(new ThesiCreateMeTopothetisiDto
                {
                    Id = 0,
                    Organogramma = Model.Organogramma,
                    ApoVersionId = this.SelectedOrganogrammaVersionId.Value,
                    MonadaId = Model.Id,
                    Titlos = $"{PerigrafiTheseon} ΘΕΣΗ {i + 1} ({DateTime.Now.ToString("dd/MM/yyyy")})",
                    Apo = this.SelectedOrganogrammaVersion.Apo,
                    Eos = this.SelectedOrganogrammaVersion.Eos,
                    LixiProigoumenisTopothetisis = false,
                });
            }
        }
    }

    /// <summary>
    /// Stops at the first row that breaks a rule, shows a toast for that row and sends nothing. For
    /// a version running from day 10 to day 20: a row from day 12 with no end passes; a row from
    /// day 8 fails the lower bound; a row from day 21 fails the second check; and a row from day 12
    /// to day 25 fails the third check.
    /// </summary>
    private async Task OnTheseisSave()
    {
        // Guards the case where the version was cleared after the rows were built. Every check in
        // the loop dereferences the version.
        if (this.SelectedOrganogrammaVersion is null)
        {
            this.Toaster.Error("Δεν έχει επιλεγεί Έκδοση");
            return;
        }

        foreach (var thesisToCreate in TheseisList)
        {
            // A version is selected here: the check above stops the save when it was cleared after
            // the rows were made.
            if (thesisToCreate.Apo < this.SelectedOrganogrammaVersion!.Apo)
            {
                this.Toaster.Error($"H Θέση {thesisToCreate.Titlos} έχει Από μικρότερο του Επιτρεπόμενου ({this.SelectedOrganogrammaVersion.Apo.ToString("dd/M/yyyy")})");
                return;
            }

            // A version with no Eos is open-ended, so a row's Apo has no upper limit.
            if (this.SelectedOrganogrammaVersion.Eos.HasValue)
            {
                if (thesisToCreate.Apo > this.SelectedOrganogrammaVersion.Eos.Value)
                {
                    this.Toaster.Error($"H Θέση {thesisToCreate.Titlos} έχει Από μεγαλύτερο του Επιτρεπόμενου ({this.SelectedOrganogrammaVersion.Eos.Value.ToString("dd/M/yyyy")})");
                    return;
                }
            }

            // A row's Eos is compared only when both it and the version's Eos are set.
            if (thesisToCreate.Eos.HasValue)
            {
                if (this.SelectedOrganogrammaVersion.Eos.HasValue)
                {
                    if (thesisToCreate.Eos.Value > this.SelectedOrganogrammaVersion.Eos.Value)
                    {
                        this.Toaster.Error($"H Θέση {thesisToCreate.Titlos} έχει Έως μεγαλύτερο του Επιτρεπόμενου ({this.SelectedOrganogrammaVersion.Eos.Value.ToString("dd/M/yyyy")})");
                        return;
                    }
                }
            }
        }


        // The loader flag is raised just before the request and lowered only after it completes.
        IsMassCreatingTheseis = true;
        await this.TopothetisiHttpService.TheseisMeErgazomenous(TheseisList);

        // PlithosTheseon keeps its value, so the grid and the button stay rendered with an empty
        // list until the count is entered again.
        this.TheseisList = new();
        IsMassCreatingTheseis = false;

        if (this.TheseisCreated.HasDelegate)
        {
            await this.TheseisCreated.InvokeAsync();
        }
    }

    #endregion

    #region Rendering

    /// <summary>
    /// Sequence numbers are fixed literals, so the diffing algorithm matches the same frames across
    /// renders. The two conditional blocks use their own numbers and do not shift the others.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card-body");

        builder.OpenComponent<EgLoader>(2);
        builder.AddAttribute(3, "IsLoading", IsMassCreatingTheseis);
        builder.CloseComponent();

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "form-group row");

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col");
        builder.AddMarkupContent(8, "<label>Οργανόγραμμα</label>");
        builder.OpenElement(9, "input");
        builder.AddAttribute(10, "type", "text");
        builder.AddAttribute(11, "disabled");
        builder.AddAttribute(12, "value", Model.Organogramma);
        builder.AddAttribute(13, "class", "form-control");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "col");
        builder.AddMarkupContent(16, "<label>Έκδοση</label>");
        // ValueChanged stores the id. OnChange then calls OnOrganogrammaVersionChanged, which
        // fills the bulk dates from the chosen version.
        builder.OpenComponent<TelerikComboBox<OrganogrammaVersionDto, int?>>(17);
        builder.AddAttribute(18, "Class", "w-100");
        builder.AddAttribute(19, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(20, "Data", OrganogrammaVersions);
        builder.AddAttribute(21, "TextField", "Perigrafi");
        builder.AddAttribute(22, "ValueField", "Id");
        builder.AddAttribute(23, "OnChange", EventCallback.Factory.Create<object>(this, OnOrganogrammaVersionChanged));
        builder.AddAttribute(24, "Filterable", true);
        builder.AddAttribute(25, "ClearButton", true);
        builder.AddAttribute(26, "Value", SelectedOrganogrammaVersionId);
        builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => SelectedOrganogrammaVersionId = value));
        // Supplies the expression that @bind-Value would otherwise generate for the component.
        builder.AddAttribute(28, "ValueExpression", (Expression<Func<int?>>)(() => SelectedOrganogrammaVersionId));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(29, "div");
        builder.AddAttribute(30, "class", "col");
        builder.AddMarkupContent(31, "<label>Από</label>");
        // Only the bulk pickers pass an onChange handler; that handler pushes the new date into
        // every row.
        AddDatePicker(builder, 32, ApoMazikiTopothetisiDate, value => ApoMazikiTopothetisiDate = value, () => ApoMazikiTopothetisiDate, OnApoMazikiDateChanged);
        builder.CloseElement();

        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "col");
        builder.AddMarkupContent(35, "<label>Έως</label>");
        AddDatePicker(builder, 36, EosMazikiTopothetisiDate, value => EosMazikiTopothetisiDate = value, () => EosMazikiTopothetisiDate, OnEosMazikiDateChanged);
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(37, "div");
        builder.AddAttribute(38, "class", "row form-group");

        builder.OpenElement(39, "div");
        builder.AddAttribute(40, "class", "col-md-4");
        builder.OpenComponent<RequiredLabel>(41);
        builder.AddAttribute(42, "LabelText", "Πλήθος");
        // The asterisk stays visible until a positive count has been accepted.
        builder.AddAttribute(43, "IsAsteriskVisible", !PlithosTheseon.HasValue || PlithosTheseon.Value <= 0);
        builder.CloseComponent();
        builder.OpenElement(44, "input");
        builder.AddAttribute(45, "type", "number");
        builder.AddAttribute(46, "min", "1");
        builder.AddAttribute(47, "max", "50");
        // Entering a count requires a selected, non-zero version id, matching the precondition in
        // OnPlithosChanged.
        builder.AddAttribute(48, "disabled", !SelectedOrganogrammaVersionId.HasValue || SelectedOrganogrammaVersionId.Value == 0);
        builder.AddAttribute(49, "class", "form-control");
        // Uses onchange rather than oninput, so the rows are rebuilt once when the value is
        // committed, not on every keystroke.
        builder.AddAttribute(50, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnPlithosChanged));
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(51, "div");
        builder.AddAttribute(52, "class", "col");
        builder.AddMarkupContent(53, "<label>Περιγραφή Θέσεων</label>");
        AddTextInput(builder, 54, PerigrafiTheseon, value => PerigrafiTheseon = value);
        builder.CloseElement();

        builder.CloseElement();

        // A null count compares as not greater than zero, so the grid is skipped until a count is
        // accepted.
        if (PlithosTheseon > 0)
        {
            builder.OpenComponent<TelerikGrid<ThesiCreateMeTopothetisiDto>>(55);
            builder.AddAttribute(56, "Data", TheseisList);
            builder.AddAttribute(57, "Pageable", false);
            builder.AddAttribute(58, "Sortable", false);
            builder.AddAttribute(59, "Groupable", false);
            builder.AddAttribute(60, "GridColumns", (RenderFragment)BuildGridColumns);
            builder.CloseComponent();
        }

        builder.CloseElement();

        if (PlithosTheseon > 0)
        {
            builder.OpenElement(61, "div");
            builder.AddAttribute(62, "class", "card-footer d-flex align-items-center justify-content-center");
            builder.OpenElement(63, "button");
            builder.AddAttribute(64, "class", "btn btn-primary mr-1 px-3 mb-0 text-uppercase");
            builder.AddAttribute(65, "type", "button");
            builder.AddAttribute(66, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnTheseisSave));
            builder.AddMarkupContent(67, "<i class=\"fa fa-plus\"></i> Δημιουργία");
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Each column sits in its own region numbered 0 to 9, so the templates inside can reuse
    /// sequence 0. Every template writes straight into its row DTO, and those are the objects
    /// OnTheseisSave posts.
    /// </summary>
    private void BuildGridColumns(RenderTreeBuilder builder)
    {
        AddColumn(builder, 0, "Περιγραφή", "Titlos", "250px",
            itm => b => AddTextInput(b, 0, itm.Titlos, value => itm.Titlos = value));

        AddColumn(builder, 1, "Κωδ.", "Kodikos", "100px",
            itm => b => AddTextInput(b, 0, itm.Kodikos, value => itm.Kodikos = value));

        AddColumn(builder, 2, "Επίσημη", "Episimi", "100px",
            itm => b => AddSwitch(b, 0, itm.Episimi, value => itm.Episimi = value, () => itm.Episimi));

        // The type combo box binds a nullable enum per row. Clearing it sets Typos back to null.
        AddColumn(builder, 3, "Τύπος", "Typos", "100px", itm => b =>
        {
            b.OpenComponent<TelerikComboBox<Pair<TyposThesis?, string>, TyposThesis?>>(0);
            b.AddAttribute(1, "Class", "w-100");
            b.AddAttribute(2, "Data", TypoiThesis);
            b.AddAttribute(3, "FilterOperator", StringFilterOperator.Contains);
            b.AddAttribute(4, "ValueField", "Key");
            b.AddAttribute(5, "TextField", "Value");
            b.AddAttribute(6, "Placeholder", "Επιλογή...");
            b.AddAttribute(7, "Filterable", true);
            b.AddAttribute(8, "ClearButton", true);
            b.AddAttribute(9, "Value", itm.Typos);
            b.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<TyposThesis?>(this, value => itm.Typos = value));
            b.AddAttribute(11, "ValueExpression", (Expression<Func<TyposThesis?>>)(() => itm.Typos));
            b.CloseComponent();
        });

        AddColumn(builder, 4, "Αιρετού", "Episimi", "100px",
            itm => b => AddSwitch(b, 0, itm.Airetou, value => itm.Airetou = value, () => itm.Airetou));

        AddColumn(builder, 5, "Προϊσταμένου", "Proistamenou", "120px",
            itm => b => AddSwitch(b, 0, itm.Proistamenou, value => itm.Proistamenou = value, () => itm.Proistamenou));

        // The employee choice is stored as ErgazomenosId on the row. The popup is given a minimum
        // width of 350px, independent of the 200px column.
        AddColumn(builder, 6, "Υπάλληλος", "Episimi", "200px", itm => b =>
        {
            b.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(0);
            b.AddAttribute(1, "Data", ErgazomenoiDropdownList);
            b.AddAttribute(2, "Filterable", true);
            b.AddAttribute(3, "FilterOperator", StringFilterOperator.Contains);
            b.AddAttribute(4, "Placeholder", "Επιλογή...");
            b.AddAttribute(5, "ValueField", "Key");
            b.AddAttribute(6, "TextField", "Value");
            b.AddAttribute(7, "Class", "w-100");
            b.AddAttribute(8, "Value", itm.ErgazomenosId);
            b.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => itm.ErgazomenosId = value));
            b.AddAttribute(10, "ValueExpression", (Expression<Func<int?>>)(() => itm.ErgazomenosId));
            b.AddAttribute(11, "ComboBoxSettings", (RenderFragment)(settings =>
            {
                settings.OpenComponent<ComboBoxPopupSettings>(0);
                settings.AddAttribute(1, "MinWidth", "350px");
                settings.CloseComponent();
            }));
            b.CloseComponent();
        });

        AddColumn(builder, 7, "Από", "Apo", "100px",
            itm => b => AddDatePicker(b, 0, itm.Apo, value => itm.Apo = value, () => itm.Apo));

        AddColumn(builder, 8, "Έως", "Eos", "100px",
            itm => b => AddDatePicker(b, 0, itm.Eos, value => itm.Eos = value, () => itm.Eos));

        // Written inline instead of through AddColumn because this column needs a HeaderTemplate
        // with a tooltip. The tooltip finds its icon through the #lixiProigoumenonInfoToolTip
        // selector.
        builder.OpenRegion(9);
        builder.OpenComponent<GridColumn>(0);
        builder.AddAttribute(1, "Field", "LixiProigoumenisTopothetisis");
        builder.AddAttribute(2, "Width", "130px");
        builder.AddAttribute(3, "HeaderTemplate", (RenderFragment)(header =>
        {
            header.OpenElement(0, "div");
            header.AddAttribute(1, "class", "d-flex align-items-center justify-content-between");
            header.AddMarkupContent(2, "<span>Λήξη Τοποθετήσεων</span>");
            header.AddMarkupContent(3, "<div id=\"lixiProigoumenonInfoToolTip\" class=\"ml-1 text-info\"><i id=\"lixiProigoumenonInfoToolTip\" class=\"far fa-question-circle\"></i></div>");
            header.OpenComponent<TelerikTooltip>(4);
            header.AddAttribute(5, "TargetSelector", "#lixiProigoumenonInfoToolTip");
            header.AddAttribute(6, "ShowOn", TooltipShowEvent.Hover);
            header.AddAttribute(7, "Width", "300px");
            header.AddAttribute(8, "Position", TooltipPosition.Bottom);
            header.AddAttribute(9, "Template", (RenderFragment<TooltipTemplateContext>)(context => tip =>
            {
                tip.AddMarkupContent(0, "<p>ΠΡΟΣΟΧΗ! Θα ληξει <b>ΟΛΕΣ</b> τις υπόλοιπες Τοποθετήσεις του Εργαζομένου!</p>");
            }));
            header.CloseComponent();
            header.CloseElement();
        }));
        builder.AddAttribute(4, "Template", (RenderFragment<object>)(context => b =>
        {
            // The grid hands the row over as object; it is cast back to the DTO so the switch can
            // write into it.
            var itm = (context as ThesiCreateMeTopothetisiDto)!;
            AddSwitch(b, 0, itm.LixiProigoumenisTopothetisis, value => itm.LixiProigoumenisTopothetisis = value, () => itm.LixiProigoumenisTopothetisis);
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Wraps one grid column in a region at the given sequence. It casts each row from object to
    /// the DTO before handing it to the caller's template.
    /// </summary>
    private void AddColumn(RenderTreeBuilder builder, int sequence, string title, string field, string width, Func<ThesiCreateMeTopothetisiDto, RenderFragment> template)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<GridColumn>(0);
        builder.AddAttribute(1, "Title", title);
        builder.AddAttribute(2, "Field", field);
        builder.AddAttribute(3, "Width", width);
        builder.AddAttribute(4, "Template", (RenderFragment<object>)(context => template((context as ThesiCreateMeTopothetisiDto)!)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private void AddTextInput(RenderTreeBuilder builder, int sequence, string? value, Action<string?> setter)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "type", "text");
        builder.AddAttribute(2, "class", "form-control");
        builder.AddAttribute(3, "value", BindConverter.FormatValue(value));
        builder.AddAttribute(4, "onchange", EventCallback.Factory.CreateBinder(this, setter, value!));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Each switch writes its value back through the given setter; the expression fills the
    /// component's ValueExpression.
    /// </summary>
    private void AddSwitch(RenderTreeBuilder builder, int sequence, bool value, Action<bool> setter, Expression<Func<bool>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikSwitch<bool>>(0);
        builder.AddAttribute(1, "Value", value);
        builder.AddAttribute(2, "ValueChanged", EventCallback.Factory.Create<bool>(this, setter));
        builder.AddAttribute(3, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// TValue is DateTime? both for the bulk pickers and for the row dates. OnChange is attached
    /// only when a handler is given; sequence 1 is simply skipped otherwise, which is allowed
    /// inside the region.
    /// </summary>
    private void AddDatePicker<TValue>(RenderTreeBuilder builder, int sequence, TValue value, Action<TValue> setter, Expression<Func<TValue>> valueExpression, Action? onChange = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikDatePicker<TValue>>(0);
        if (onChange is not null)
        {
            builder.AddAttribute(1, "OnChange", EventCallback.Factory.Create<object>(this, onChange));
        }
        builder.AddAttribute(2, "Value", value);
        builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<TValue>(this, setter));
        builder.AddAttribute(4, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    #endregion
}
