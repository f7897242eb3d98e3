/*
 * Creates or edits an APD template and its list of entries, rendering its markup through
 * RenderTreeBuilder calls. On initialization it loads the template when the route carries an id,
 * then loads cached IKA lookup lists and the enum descriptions that feed the drop-downs. Form
 * fields write straight into Model, and save either creates or updates through
 * ApdProtypoHttpService. Entries appear in a Telerik grid, and nullable fields act as shared state
 * between clicks and popups: setting EggrafiToEdit opens the entry modal, and setting IdToDelete
 * or DtoToDelete shows the matching confirmation dialog.
 */
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Authorization;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.Apd;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/Protypa-apd/Create")]
[Route("/Diaxeirisi/Protypa-apd/{ProtypoApdId:int}")]
public class ProtypoApdDetail : ComponentBase
{
    /// <summary>
    /// Filled by the reference capture in BuildRenderTree, so it stays null until the grid has
    /// rendered once. DeleteEggrafi therefore calls Rebind through a null-conditional.
    /// </summary>
    public TelerikGrid<ApdProtypoEggrafiDto> Grid;

    /// <summary>
    /// Options offered by the grid pager in GridPagerSettings.
    /// </summary>
    public List<int?> PageSizes = new() { 10, 25, 50, 100, 500 };

    /// <summary>
    /// Null on the Create route and filled from the integer segment on the other route. The page
    /// title and the initial load branch on this value, not on Model.Id.
    /// </summary>
    [Parameter]
    public int? ProtypoApdId { get; set; }

    /// <summary>
    /// Starts true so EgLoader shows until OnInitializedAsync finishes. OnSaveClicked sets it again
    /// around the server call.
    /// </summary>
    public bool IsLoading { get; set; } = true;

    [Inject]
    public ApdProtypoHttpService ApdProtypoHttpService { get; set; }

    [Inject]
    public StoicheiaMisthodosiasHttpService StoicheiaMisthodosiasHttpService { get; set; }

    [Inject]
    public IkaHttpService IkaHttpService { get; set; }

    [Inject]
    public NavigationManager NavManager { get; set; }

    /// <summary>
    /// Starts as an empty DTO so the create form has something to bind to. An Id of 0 marks a
    /// template that is not yet saved, and both the buttons and OnSaveClicked test for it.
    /// </summary>
    public ApdProtypoDto Model { get; set; } = new();

    /// <summary>
    /// Raw KAD list, passed as-is to the entry modal and also turned into IkaKadList for the combo
    /// box.
    /// </summary>
    public List<IkaKadApdDto> IkaKads { get; set; }

    public List<IkaEidikiPeriptosiDto> IkaEidikesPeriptoseis { get; set; }

    public List<IkaTyposApodochonDto> IkaTypoiApodoxwn { get; set; } = new();

    public IkaEidikotitaResponseDto IkaEidikotites { get; set; }

    public IkaEidikotitaRequestDto RequestIkaEidikotites { get; set; } = new() { IkaKadKodikoi = new() };

    /// <summary>
    /// A non-null value makes the template delete confirmation visible. It is cleared on cancel and
    /// after DeleteProtypo.
    /// </summary>
    public int? IdToDelete { get; set; } = null;

    /// <summary>
    /// A non-null value opens the entry modal. It holds the same instance that sits in
    /// Model.Eggrafes, so the modal works on the list entry itself.
    /// </summary>
    public ApdProtypoEggrafiDto EggrafiToEdit { get; set; } = null;

    /// <summary>
    /// A non-null value shows the entry delete confirmation. It is set from the grid's trash button
    /// or from the modal's DtoToDeleteClicked callback.
    /// </summary>
    public ApdProtypoEggrafiDto DtoToDelete { get; set; }

    /// <summary>
    /// Key is the KAD code and Value is the text shown in the combo box, built by
    /// BuildDynamicDropDownList.
    /// </summary>
    public List<Pair<string, string>> IkaKadList { get; set; }

    /// <summary>
    /// Pairs of enum value and description for the insured-persons combo box.
    /// </summary>
    public List<Pair<ApdAforaAsfalismenous, string>> ApdAforaAsfalismenousList { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // Only the edit route loads a template; the Create route keeps the empty Model.
        if (ProtypoApdId is not null)
        {
            var model = await ApdProtypoHttpService.GetApdProtypoDtoByIdWithPerigrafes(ProtypoApdId.Value);

            // If the service returns null, Model becomes null and the form block guarded in
            // BuildRenderTree is skipped.
            Model = model;
        }

        IkaKads = await IkaHttpService.GetIkaKadApdCached();
        // Built right after IkaKads arrives. A null list gives a null IkaKadList.
        IkaKadList = BuildDynamicDropDownList(IkaKads);
        IkaEidikesPeriptoseis = await IkaHttpService.GetIkaEidikesPeriptoseisCached();
        IkaTypoiApodoxwn = await IkaHttpService.GetIkaTypoiApodoxwnCached();

        // The pairs carry the enum value as Key, which is the combo box's ValueField.
        ApdAforaAsfalismenousList = EnumHelper.GetDescriptionsListEnum<ApdAforaAsfalismenous>();

        // Cleared only after every lookup has loaded, so the loader covers all of them.
        IsLoading = false;
    }

    /// <summary>
    /// Reads Kodikos and Perigrafi from each item through dynamic binding, so any item type with
    /// those members works. A missing member only fails at run time. Example: Kodikos "5110" and
    /// Perigrafi "Shop   staff" give Key "5110" and Value "5110 - Shop staff".
    /// </summary>
    public List<Pair<string, string>> BuildDynamicDropDownList(IEnumerable<dynamic> list)
    {
        // Matches runs of two or more plain spaces, which are collapsed to one. Single spaces and
        // tabs are left as they are.
        Regex rgx = new Regex("[ ]{2,}");

        // A null source yields null rather than an empty list, and the combo box then gets null
        // Data.
        if (list == null)
        {
            return null;
        }

        return list.Select(ie => new Pair<string, string>(ie.Kodikos, System.String.Format("{0} - {1}", ie.Kodikos, rgx.Replace(ie.Perigrafi, " ")))).ToList();
    }

    /// <summary>
    /// Reloads the whole template from the server after the modal reports a change. This replaces
    /// Model and drops any local edits or unsaved entries. It relies on ProtypoApdId having a
    /// value.
    /// </summary>
    public async Task OnApdProtypoEggrafiChanged()
    {
        var model = await ApdProtypoHttpService.GetApdProtypoDtoByIdWithPerigrafes(ProtypoApdId.Value);

        Model = model;
    }
        
    public async Task OnSaveClicked()
    {
        IsLoading = true;

        // A positive Id means the template already exists, so it is updated. Otherwise it is
        // created.
        if (Model.Id > 0)
        {
            var updateModel = await ApdProtypoHttpService.Update(Model);
            // A null result keeps the local Model, so the user's input stays on screen.
            if (updateModel is not null)
                Model = updateModel;
        }
        else
        {
            var createModel = await ApdProtypoHttpService.Create(Model);
            if (createModel is not null)
                Model = createModel;

            // Navigates to the edit route for the new Id. This runs whether or not Create returned
            // a model.
            NavManager.NavigateTo($"/Diaxeirisi/Protypa-apd/{Model.Id}");
        }
        
        IsLoading = false;
    }

    public void OnAddEggrafiClicked()
    {
        // Id 0 marks the entry as unsaved. It inherits the template's Id and KAD code, and on the
        // Create route that Id is still 0.
        var eggrafi = new ApdProtypoEggrafiDto()
        {
            Id = 0,
            ApdProtypoId = Model.Id,
            IkaKadKodikos = Model.IkaKadKodikos

        };

        // The entry is only added locally; nothing reaches the server until the template is saved.
        Model.Eggrafes.Add(eggrafi);

        // Opens the modal on this new entry at once.
        EggrafiToEdit = eggrafi;
    }

    public async Task DeleteProtypo()
    {
        // The server delete only runs when an id was set by the ΔΙΑΓΡΑΦΗ button.
        if (IdToDelete is not null)
        {
            await ApdProtypoHttpService.Delete(IdToDelete.Value);
        }

        IdToDelete = null;
        // Returns to the template list even if no delete call was made.
        NavManager.NavigateTo($"/Diaxeirisi/Protypa-apd");
    }

    /// <summary>
    /// Runs only after confirmation, when DtoToDelete has been set by the grid or the modal.
    /// </summary>
    public async Task DeleteEggrafi()
    {
        // The entry is removed locally first, so the Update below sends the list without it.
        Model.Eggrafes.Remove(DtoToDelete);

        // Only entries already stored (Id above 0) need a server update. Unsaved ones just
        // disappear from the local list.
        if (DtoToDelete.Id > 0)
        {
            //Update model in database asynchronously
            var updateModel = await ApdProtypoHttpService.Update(Model);
            if (updateModel is not null)
                Model = updateModel;
        }

        DtoToDelete = null;

        // The grid's Data is the same list that was changed in place, so Rebind makes it show the
        // removal when no new Model arrived.
        Grid?.Rebind();
    }

    /// <summary>
    /// Each call site keeps a fixed sequence number so the renderer can match frames between
    /// renders. Either branch of a condition gets its own number, such as 7 and 8 for the title.
    /// Nested RenderFragments restart at 0 because each has its own sequence space.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-header gradient-header d-flex py-1 align-items-center justify-content-between");
        builder.AddMarkupContent(4, "<a class=\"btn btn-outline-light btn-sm mr-1 mb-0\" href=\"/Diaxeirisi/Protypa-apd\"><i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i></a>");
        builder.OpenElement(5, "h4");
        builder.AddAttribute(6, "class", "card-title mr-auto my-auto");
        if (ProtypoApdId is null)
        {
            builder.AddMarkupContent(7, "<i class=\"ft-home mr-1\"></i> <span>Δημιουργία Προτύπου Παραμετροποίησης ΑΠΔ</span>");
        }
        else
        {
            builder.AddMarkupContent(8, "<span>Επεξεργασία Προτύπου Παραμετροποίησης ΑΠΔ</span>");
        }
        builder.CloseElement();
        // The print link is shown only for a saved template. The null-conditional also covers a
        // null Model.
        if (Model?.Id > 0)
        {
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "d-flex align-items-center justify-content-center");
            builder.OpenElement(11, "a");
            builder.AddAttribute(12, "href", $"MisthodosiaViewReports/ProtypoApd/{Model.Id}");
            builder.AddAttribute(13, "target", "_blank");
            builder.AddAttribute(14, "class", "m-0 btn btn-primary");
            builder.AddMarkupContent(15, "<i class=\"fas fa-print\"></i> Εκτύπωση");
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "card-body");
        // The loader is always in the tree, and its visibility follows IsLoading.
        builder.OpenComponent<EgLoader>(18);
        builder.AddAttribute(19, "IsLoading", IsLoading);
        builder.CloseComponent();

        // The whole form, grid and action buttons are skipped while Model is null.
        if (Model is not null)
        {
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "row");

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "col-md-4");
            builder.AddMarkupContent(24, "<label class=\"mb-1\">Κωδικός Ορίζων</label>");
            builder.OpenElement(25, "input");
            builder.AddAttribute(26, "type", "text");
            builder.AddAttribute(27, "class", "form-control w-100");
            // Shown read-only. The disabled input raises no change, so the binder below never
            // fires.
            builder.AddAttribute(28, "disabled", true);
            builder.AddAttribute(29, "value", BindConverter.FormatValue(Model.KodikosTaldevel));
            // CreateBinder writes the typed value back into Model on change.
            // SetUpdatesAttributeName marks "value" as changed by the browser, so the diff does
            // not treat the attribute as stale.
            builder.AddAttribute(30, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Model.KodikosTaldevel = value, Model.KodikosTaldevel));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "class", "col-md-8 form-group");
            builder.AddMarkupContent(33, "<label>Περιγραφή</label>");
            builder.OpenElement(34, "input");
            builder.AddAttribute(35, "class", "form-control");
            builder.AddAttribute(36, "type", "text");
            builder.AddAttribute(37, "value", BindConverter.FormatValue(Model.Perigrafi));
            builder.AddAttribute(38, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Model.Perigrafi = value, Model.Perigrafi));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "class", "row");

            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "col-md-4");
            builder.AddMarkupContent(43, "<label>ΚΑΔ</label>");
            // Selecting an item writes its Key, the KAD code, into Model.IkaKadKodikos. New
            // entries copy that code and the modal locks its KAD when it is set.
            builder.OpenComponent<TelerikComboBox<Pair<string, string>, string>>(44);
            builder.AddAttribute(45, "Class", "w-100");
            builder.AddAttribute(46, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(47, "Data", IkaKadList);
            builder.AddAttribute(48, "TextField", "Value");
            builder.AddAttribute(49, "ValueField", "Key");
            builder.AddAttribute(50, "Placeholder", "Επιλογή...");
            builder.AddAttribute(51, "ClearButton", false);
            builder.AddAttribute(52, "Filterable", true);
            builder.AddAttribute(53, "Value", Model.IkaKadKodikos);
            builder.AddAttribute(54, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.IkaKadKodikos = value));
            // ValueExpression identifies the bound property for the component, together with Value
            // and ValueChanged.
            builder.AddAttribute(55, "ValueExpression", (Expression<Func<string>>)(() => Model.IkaKadKodikos));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(56, "div");
            builder.AddAttribute(57, "class", "col-md-4");
            builder.AddMarkupContent(58, "<label>Αφορά Ασφαλισμένους</label>");
            // Same binding pattern, but the value type is the enum, so the selected Key is an
            // ApdAforaAsfalismenous value.
            builder.OpenComponent<TelerikComboBox<Pair<ApdAforaAsfalismenous, string>, ApdAforaAsfalismenous>>(59);
            builder.AddAttribute(60, "Class", "w-100");
            builder.AddAttribute(61, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(62, "Data", ApdAforaAsfalismenousList);
            builder.AddAttribute(63, "TextField", "Value");
            builder.AddAttribute(64, "ValueField", "Key");
            builder.AddAttribute(65, "Placeholder", "Επιλογή...");
            builder.AddAttribute(66, "ClearButton", false);
            builder.AddAttribute(67, "Filterable", true);
            builder.AddAttribute(68, "Value", Model.AforaAsfalismenous);
            builder.AddAttribute(69, "ValueChanged", EventCallback.Factory.Create<ApdAforaAsfalismenous>(this, value => Model.AforaAsfalismenous = value));
            builder.AddAttribute(70, "ValueExpression", (Expression<Func<ApdAforaAsfalismenous>>)(() => Model.AforaAsfalismenous));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(71, "div");
            builder.AddAttribute(72, "class", "col-md-4 mt-4");
            builder.AddMarkupContent(73, "<label>Αφορά Βαρέα</label>");
            builder.OpenComponent<TelerikCheckBox<bool>>(74);
            builder.AddAttribute(75, "Value", Model.AforaVarea);
            builder.AddAttribute(76, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.AforaVarea = value));
            builder.AddAttribute(77, "ValueExpression", (Expression<Func<bool>>)(() => Model.AforaVarea));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(78, "div");
            builder.AddAttribute(79, "class", "row mb-2");
            builder.OpenElement(80, "div");
            builder.AddAttribute(81, "class", "col-md-12 form-group");
            builder.AddMarkupContent(82, "<label>Σχόλια</label>");
            builder.OpenElement(83, "textarea");
            builder.AddAttribute(84, "style", "height:80%;");
            builder.AddAttribute(85, "type", "text");
            builder.AddAttribute(86, "class", "form-control");
            builder.AddAttribute(87, "placeholder", "Σχόλια");
            builder.AddAttribute(88, "value", BindConverter.FormatValue(Model.Sxolia));
            builder.AddAttribute(89, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Model.Sxolia = value, Model.Sxolia));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(90, "div");
            builder.AddAttribute(91, "class", "row");
            builder.OpenElement(92, "div");
            builder.AddAttribute(93, "class", "col-md-12");
            builder.AddAttribute(94, "style", "overflow: auto;");
            builder.OpenComponent<TelerikGrid<ApdProtypoEggrafiDto>>(95);
            // Binds the live Model.Eggrafes list, so Add and Remove in place show up on rerender
            // or Rebind.
            builder.AddAttribute(96, "Data", Model.Eggrafes);
            builder.AddAttribute(97, "EnableLoaderContainer", false);
            builder.AddAttribute(98, "SelectionMode", GridSelectionMode.Multiple);
            builder.AddAttribute(99, "Resizable", true);
            builder.AddAttribute(100, "Pageable", true);
            builder.AddAttribute(101, "Sortable", true);
            builder.AddAttribute(102, "Reorderable", true);
            builder.AddAttribute(103, "GridToolBarTemplate", (RenderFragment)(toolbar =>
            {
                toolbar.OpenComponent<GridCommandButton>(0);
                // Uses the captured Grid reference, which exists once the toolbar has rendered.
                toolbar.AddAttribute(1, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, () => Grid.AutoFitAllColumnsAsync()));
                toolbar.AddAttribute(2, "Icon", FontIcon.ArrowsResizing);
                toolbar.AddAttribute(3, "ChildContent", (RenderFragment)(content => content.AddContent(0, "Προσαρμογή Στηλών")));
                toolbar.CloseComponent();

                toolbar.OpenComponent<GridCommandButton>(4);
                // Adds an entry and opens the modal on it, because OnAddEggrafiClicked sets
                // EggrafiToEdit.
                toolbar.AddAttribute(5, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnAddEggrafiClicked));
                toolbar.AddAttribute(6, "Icon", FontIcon.Plus);
                toolbar.AddAttribute(7, "ChildContent", (RenderFragment)(content => content.AddContent(0, "Προσθήκη")));
                toolbar.CloseComponent();
            }));
            builder.AddAttribute(104, "GridSettings", (RenderFragment)(settings =>
            {
                settings.OpenComponent<GridPagerSettings>(0);
                settings.AddAttribute(1, "InputType", PagerInputType.Buttons);
                settings.AddAttribute(2, "PageSizes", PageSizes);
                settings.AddAttribute(3, "ButtonCount", 10);
                settings.CloseComponent();
            }));
            builder.AddAttribute(105, "GridColumns", (RenderFragment)(columns =>
            {
                AddColumn(columns, 0, "KodikosTaldevel", "Κωδικός Ορίζων");
                // ImerominiaApo is always formatted. ImerominiaEos is nullable, so a missing end
                // date yields null and an empty cell.
                AddColumn(columns, 1, "ImerominiaApo", "Από", TextTemplate(e => e.ImerominiaApo.ToString("dd/MM/yyyy")));
                AddColumn(columns, 2, "ImerominiaEos", "Έως", TextTemplate(e => e.ImerominiaEos?.ToString("dd/MM/yyyy")));
                // Field "Id" only gives the column a field, and the template supplies the text.
                // string.Join keeps a separator for each empty part. Example: parts "(D)", "12 -",
                // "(ΚΕ:A1 -)" and "ΒΑΣ" give "(D) 12 - (ΚΕ:A1 -) ΒΑΣ". Only the last part set to
                // "X" gives three leading spaces before X.
                AddColumn(columns, 3, "Id", "Ομάδα Στοιχείου Μισθοδοσίας", TextTemplate(e => string.Join(" ",
                    e.StoicheioMisthodosiasOmadaTyposOmadas.HasValue ? "(" + EnumHelper.GetDescription(e.StoicheioMisthodosiasOmadaTyposOmadas.Value) + ")" : "",
                    !string.IsNullOrEmpty(e.StoicheioMisthodosiasOmadaKodikosEmfanisis) ? e.StoicheioMisthodosiasOmadaKodikosEmfanisis + " -" : "",
                    !string.IsNullOrEmpty(e.StoicheioMisthodosiasOmadaKodikosTaldevel) ? "(ΚΕ:" + e.StoicheioMisthodosiasOmadaKodikosTaldevel + " -)" : "",
                    !string.IsNullOrEmpty(e.StoicheioMisthodosiasOmadaSintomografia) ? e.StoicheioMisthodosiasOmadaSintomografia : "")));
                AddColumn(columns, 4, "Id", "Πρότυπο Στοιχείο Μισθοδοσίας", TextTemplate(e => string.Join(" ",
                    !string.IsNullOrEmpty(e.StoicheioMisthodosiasAAEmfanisis) ? e.StoicheioMisthodosiasAAEmfanisis + " -" : "",
                    !string.IsNullOrEmpty(e.StoicheioMisthodosiasKodikosTaldevel) ? "(ΚΕ:" + e.StoicheioMisthodosiasKodikosTaldevel + ")" : "",
                    !string.IsNullOrEmpty(e.StoicheioMisthodosiasSyntomografia) ? e.StoicheioMisthodosiasSyntomografia : "")));
                AddColumn(columns, 5, "StoicheioMisthodosiasKPK", "ΚΠΚ");
                // Shows the specialty code and description, even though Field names the KAD code.
                AddColumn(columns, 6, "IkaKadKodikos", "Ειδικότητα", TextTemplate(e => string.Join(" ",
                    !string.IsNullOrEmpty(e.IkaEidikotitaKodikos) ? e.IkaEidikotitaKodikos + " -" : "",
                    !string.IsNullOrEmpty(e.IkaEidikotitaPerigrafi) ? e.IkaEidikotitaPerigrafi : "")));
                AddColumn(columns, 7, "IkaKadKodikos", "Ειδική Περίπτωση", TextTemplate(e => string.Join(" ",
                    !string.IsNullOrEmpty(e.IkaEidikiPeriptosiKodikos) ? e.IkaEidikiPeriptosiKodikos + " -" : "",
                    !string.IsNullOrEmpty(e.IkaEidikiPeriptosiPerigrafi) ? e.IkaEidikiPeriptosiPerigrafi : "")));
                AddColumn(columns, 8, "IkaKadKodikos", "Τύπος Αποδοχών", TextTemplate(e => string.Join(" ",
                    !string.IsNullOrEmpty(e.IkaTyposApodochonKodikos) ? e.IkaTyposApodochonKodikos + " -" : "",
                    !string.IsNullOrEmpty(e.IkaTyposApodochonPerigrafi) ? e.IkaTyposApodochonPerigrafi : "")));

                // Region 9 follows the eight AddColumn regions (0–8), so the actions column is
                // numbered apart from them. It is locked and fixed in width.
                columns.OpenRegion(9);
                columns.OpenComponent<GridColumn>(0);
                columns.AddAttribute(1, "Field", "Id");
                columns.AddAttribute(2, "Title", "Ενέργειες");
                columns.AddAttribute(3, "Width", "150px");
                columns.AddAttribute(4, "Resizable", false);
                columns.AddAttribute(5, "Locked", true);
                columns.AddAttribute(6, "Template", (RenderFragment<object>)(context => actions =>
                {
                    // The grid passes each row as object. The cast gives the same instance held in
                    // Model.Eggrafes.
                    var item = context as ApdProtypoEggrafiDto;

                    actions.OpenElement(0, "button");
                    actions.AddAttribute(1, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
                    // Opens the modal on this row.
                    actions.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EggrafiToEdit = item));
                    actions.AddMarkupContent(3, "<i class=\"fas fa-edit\"></i>");
                    actions.CloseElement();

                    actions.OpenElement(4, "button");
                    actions.AddAttribute(5, "class", "my-0 btn btn-sm btn-outline-danger");
                    // Shows the entry delete confirmation. Nothing is removed until DeleteEggrafi
                    // runs.
                    actions.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DtoToDelete = item));
                    actions.AddMarkupContent(7, "<i class=\"fas fa-trash-alt\"></i>");
                    actions.CloseElement();
                }));
                columns.CloseComponent();
                columns.CloseRegion();
            }));
            // Stores the grid instance after render, which the toolbar and DeleteEggrafi use.
            builder.AddComponentReferenceCapture(106, value => Grid = (TelerikGrid<ApdProtypoEggrafiDto>)value);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(107, "div");
            builder.AddAttribute(108, "class", "d-flex flex-row justify-content-center");
            // A template with Id 0 has nothing stored to delete, so the delete button is not
            // rendered.
            if (Model.Id != 0)
            {
                builder.OpenElement(109, "button");
                builder.AddAttribute(110, "class", " btn btn-danger mt-2 px-3");
                builder.AddAttribute(111, "type", "button");
                // Only records the Id; the actual delete waits for the confirmation dialog.
                builder.AddAttribute(112, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IdToDelete = Model.Id));
                builder.AddMarkupContent(113, "<i class=\"fas fa-trash-alt\"></i> ΔΙΑΓΡΑΦΗ");
                builder.CloseElement();
            }
            builder.OpenElement(114, "button");
            builder.AddAttribute(115, "class", "btn btn-primary mt-2 ml-2 px-3");
            builder.AddAttribute(116, "type", "button");
            builder.AddAttribute(117, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
            builder.AddMarkupContent(118, "<i class=\"far fa-save\"></i> ");
            // The label follows the same Id test that OnSaveClicked uses to choose create or
            // update.
            builder.AddContent(119, Model.Id == 0 ? "ΔΗΜΙΟΥΡΓΙΑ" : "ΑΠΟΘΗΚΕΥΣΗ");
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();

        // The modal sits outside the card and is always in the tree. It opens only while
        // EggrafiToEdit is non-null.
        builder.OpenComponent<Modal>(120);
        builder.AddAttribute(121, "WindowSize", "lg");
        builder.AddAttribute(122, "Title", "Επεξεργασία Εγγραφής");
        builder.AddAttribute(123, "IsOpen", EggrafiToEdit is not null);
        // Closing the modal itself clears the entry without setting IsEdited, unlike
        // CloseModalClicked below.
        builder.AddAttribute(124, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => EggrafiToEdit = null));
        builder.AddAttribute(125, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<ApdProtypoEggrafi>(0);
            content.AddAttribute(1, "Model", EggrafiToEdit);
            // The entry's KAD is locked whenever the template has a KAD code.
            content.AddAttribute(2, "IsKadLocked", !string.IsNullOrEmpty(Model.IkaKadKodikos));
            content.AddAttribute(3, "IkaKads", IkaKads);
            content.AddAttribute(4, "IkaEidikesPeriptoseis", IkaEidikesPeriptoseis);
            content.AddAttribute(5, "IkaTypoiApodoxwn", IkaTypoiApodoxwn);
            content.AddAttribute(6, "DtoToDeleteClicked", EventCallback.Factory.Create<ApdProtypoEggrafiDto>(this, dto => DtoToDelete = dto));
            // The child's state change triggers a full reload of Model from the server.
            content.AddAttribute(7, "OnStateChanged", EventCallback.Factory.Create(this, OnApdProtypoEggrafiChanged));
            content.AddAttribute(8, "CloseModalClicked", EventCallback.Factory.Create(this, () =>
            {
                // IsEdited stays on the entry object inside Model.Eggrafes. It is cleared from the
                // field only after being set, since both statements use the same reference.
                EggrafiToEdit.IsEdited = true;
                EggrafiToEdit = null;
            }));
            content.CloseComponent();
        }));
        builder.CloseComponent();

        // Template delete confirmation, shown while IdToDelete has a value.
        builder.OpenComponent<ConfirmationDialog>(126);
        builder.AddAttribute(127, "OnConfirm", EventCallback.Factory.Create(this, DeleteProtypo));
        builder.AddAttribute(128, "Visible", IdToDelete.HasValue);
        // Cancel only clears the pending id, which hides the dialog.
        builder.AddAttribute(129, "OnCancel", EventCallback.Factory.Create(this, (object _) => IdToDelete = null));
        builder.AddAttribute(130, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το Πρότυπο;");
        builder.AddAttribute(131, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();

        // Entry delete confirmation, shown while DtoToDelete is set. Cancel clears it the same
        // way.
        builder.OpenComponent<ConfirmationDialog>(132);
        builder.AddAttribute(133, "OnConfirm", EventCallback.Factory.Create(this, DeleteEggrafi));
        builder.AddAttribute(134, "Visible", DtoToDelete is not null);
        builder.AddAttribute(135, "OnCancel", EventCallback.Factory.Create(this, (object _) => DtoToDelete = null));
        builder.AddAttribute(136, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την εγγραφή;");
        builder.AddAttribute(137, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    /// <summary>
    /// Each column is wrapped in a region keyed by sequence, so every column can reuse sequence
    /// numbers 0–3 inside it. Without a template the grid shows the value of Field.
    /// </summary>
    private static void AddColumn(RenderTreeBuilder builder, int sequence, string field, string title, RenderFragment<object> template = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<GridColumn>(0);
        builder.AddAttribute(1, "Field", field);
        builder.AddAttribute(2, "Title", title);
        if (template is not null)
        {
            builder.AddAttribute(3, "Template", template);
        }
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Adapts a typed text function to the grid's RenderFragment&lt;object&gt; form. It casts the
    /// row back to ApdProtypoEggrafiDto and writes the text as the cell's only content.
    /// </summary>
    private static RenderFragment<object> TextTemplate(Func<ApdProtypoEggrafiDto, string> text)
    {
        return context => cell => cell.AddContent(0, text(context as ApdProtypoEggrafiDto));
    }
}
