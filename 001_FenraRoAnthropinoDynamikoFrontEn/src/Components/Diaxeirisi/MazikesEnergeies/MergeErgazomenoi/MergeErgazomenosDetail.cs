/*
 * Loads merge details for one main employee and a set of other employees through the injected
 * service, flattens each per-category collection into one list with the main employee's entries
 * first, and renders the employees' identity data plus a tab for each category. The same list
 * instances are handed to the tab components and read back when the merge button is clicked. That
 * is when `_fillFinalRequest` turns every entry into an id plus its current MergeAction and sends
 * the result. A true reply hides the button and tabs and shows a confirmation.
 * `OnInitializedAsync` sets Model and fills the lists in one continuation, so rendering touches
 * the lists only after both are ready.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi;

/// <summary>
/// Uses the layout selected by LayoutChooser and answers at /MergeErgazomenosDetail, so both inputs
/// arrive in the query string instead of route segments.
/// </summary>
[Layout(typeof(LayoutChooser))]
[Route("/MergeErgazomenosDetail")]
public class MergeErgazomenosDetail : ComponentBase
{
    /// <summary>
    /// Query value named "KyriosErgazomenosId", the employee that remains after the merge. Blazor
    /// leaves it at 0 if the key is absent, and `OnInitializedAsync` copies it into Request before
    /// loading.
    /// </summary>
    [Parameter]
    [SupplyParameterFromQuery(Name = "KyriosErgazomenosId")]
    public int KyriosErgazomenosId { get; set; }

    /// <summary>
    /// Bound from the repeated "ErgazomenoiIds" query key, for example
    /// ?ErgazomenoiIds=5&amp;ErgazomenoiIds=9 gives [5, 9]. These are the employees to merge into
    /// the main one, and `OnInitializedAsync` converts the array to a list for Request.
    /// </summary>
    [Parameter]
    [SupplyParameterFromQuery(Name = "ErgazomenoiIds")]
    public int[] ErgazomenoiIds { get; set; }

    /// <summary>
    /// Serves both calls on this page: the detail load in `OnInitializedAsync` and the merge
    /// submission in `OnSygxoneusiClicked`.
    /// </summary>
    [Inject]
    public MazikesEnergeiesMisthodosiasHttpService MazikesEnergeiesMisthodosiasHttpService { get; set; }

    [Inject]
    public NavigationManager NavManager { get; set; }

    /// <summary>
    /// Used only to show the success message after a merge returns true.
    /// </summary>
    [Inject]
    public IToaster _toaster { get; set; }

    /// <summary>
    /// Filled once in `OnInitializedAsync` from the two query parameters and then sent to fetch the
    /// detail.
    /// </summary>
    public ErgazomenoiDetailRequest Request { get; set; } = new();
    /// <summary>
    /// Stays null until the service returns a non-null detail. Every part of the render except the
    /// loader, and the final request build, depend on it.
    /// </summary>
    public MergeErgazomenoiDetailDto? Model { get; set; }
    /// <summary>
    /// Each of the eleven category lists is rebuilt by `_fillExtraFields`: main employee's entries
    /// first, then those of each other employee in Model.Ergazomenoi order. The same instances are
    /// passed to the tab components and later read in `_fillFinalRequest`, so any MergeAction
    /// values on their items at click time are what get sent.
    /// </summary>
    public List<EntityInfo<ErgazomenosLogariasmosDto>> Logariasmoi { get; set; }
    public List<EntityInfo<ErgazomenosOrarioDto>> Oraria { get; set; }
    public List<EntityInfo<ErgazomenosOikogeneiakiKatastasiDto>> OikogeneiakesKatastasis { get; set; }
    public List<EntityInfo<MelosDto>> Tekna { get; set; }
    public List<EntityInfo<MelosDto>> Sizigoi { get; set; }
    public List<EntityInfo<MelosDto>> AllaMeloi { get; set; }
    public List<EntityInfo<ErgazomenosTitlosSpoudonDto>> TitloiSpoudon { get; set; }
    public List<EntityInfo<ErgazomenosGlossaDto>> Glosses { get; set; }
    public List<EntityInfo<ErgazomenosEpimorfosiDto>> Epimorfoseis { get; set; }
    public List<EntityInfo<ErgazomenosDeksiotitaDto>> Deksiotites { get; set; }
    public List<EntityInfo<SimvasiMergeInfoDto>> Symvaseis { get; set; }

    /// <summary>
    /// Drives the EgLoader component that is always rendered first; it is set around both the load
    /// and the merge call.
    /// </summary>
    public bool IsLoading { get; set; }
    /// <summary>
    /// Replaced with a new instance on every merge click, so nothing from an earlier attempt
    /// carries over.
    /// </summary>
    public MergeErgazomenosRequest FinalRequest { get; set; } = new();
    /// <summary>
    /// Set from the merge call's result. Once true, the render shows the confirmation paragraph in
    /// place of the button and tabs, so a second merge cannot be started from the same page.
    /// </summary>
    public bool IsSingoneusiCompleted { get; set; }

    /// <summary>
    /// Runs once when the page starts: it builds Request, fetches the detail, stores it, fills the
    /// category lists, and clears the loading flag.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // Blazor renders at the first incomplete await below, and this value is used there. The
        // loader is shown while Model is still null, so nothing else renders yet.
        IsLoading = true;

        // Request is the shared property instance, so its two fields are filled in place before it
        // is passed to the service.
        Request.KyriosErgazomenosId = KyriosErgazomenosId;
        Request.ErgazomenoiIds = ErgazomenoiIds.ToList();
        // The detail holds the main employee's record card and one card per other employee, plus
        // the Pedia data forwarded unchanged at merge time.
        MergeErgazomenoiDetailDto? detail = await MazikesEnergeiesMisthodosiasHttpService.GetMergeErgazomenoiDetailInfo(Request);

        // On a null result Model stays null. The page then renders only the loader, which is
        // hidden once the flag is cleared below.
        if (detail is not null)
        {
            Model = detail;
        }

        // Called even when no detail came back, so every list becomes a non-null empty list
        // instead of being left unset.
        _fillExtraFields();

        // Blazor renders again when `OnInitializedAsync` completes, which now hides the loader and
        // shows the card and tabs.
        IsLoading = false;
    }

    /// <summary>
    /// Click handler for the merge button. It builds the request from the current lists, sends it,
    /// and records whether the server reported success.
    /// </summary>
    private async Task OnSygxoneusiClicked()
    {
        IsLoading = true;

        // Must run before the call below, because FinalRequest is rebuilt from the lists at this
        // moment. Any merge actions chosen in the tabs are captured here and not earlier.
        _fillFinalRequest();

        // The result is stored directly, so a false reply leaves the button and tabs visible for
        // another attempt. No message is shown for that case here.
        IsSingoneusiCompleted = await MazikesEnergeiesMisthodosiasHttpService.MergeErgazomenous(FinalRequest);

        if (IsSingoneusiCompleted)
            _toaster.Success("Η συγχώνευση ολοκληρώθηκε με επιτυχία");

        // The EventCallback created in the render makes Blazor re-render after this handler
        // finishes, showing either the confirmation or the button again.
        IsLoading = false;
    }

    /// <summary>
    /// Flattens the per-employee collections in Model into one list per category. Each list holds
    /// the main employee's entries first, followed by every other employee's entries in the order
    /// Model.Ergazomenoi lists them.
    /// </summary>
    private void _fillExtraFields()
    {
        // Fresh lists are created on every call, so running this again cannot duplicate entries,
        // and the lists are never null afterwards.
        Logariasmoi = new List<EntityInfo<ErgazomenosLogariasmosDto>>();
        Oraria = new List<EntityInfo<ErgazomenosOrarioDto>>();
        OikogeneiakesKatastasis = new List<EntityInfo<ErgazomenosOikogeneiakiKatastasiDto>>();
        Tekna = new List<EntityInfo<MelosDto>>();
        Sizigoi = new List<EntityInfo<MelosDto>>();
        AllaMeloi = new List<EntityInfo<MelosDto>>();
        TitloiSpoudon = new List<EntityInfo<ErgazomenosTitlosSpoudonDto>>();
        Glosses = new List<EntityInfo<ErgazomenosGlossaDto>>();
        Epimorfoseis = new List<EntityInfo<ErgazomenosEpimorfosiDto>>();
        Deksiotites = new List<EntityInfo<ErgazomenosDeksiotitaDto>>();
        Symvaseis = new List<EntityInfo<SimvasiMergeInfoDto>>();

        // With no Model, all lists stay empty, and the render shows no optional tabs because each
        // one checks Count > 0.
        if (Model != null)
        {
            // For example, if the main employee has 1 account and two others have 2 and 0,
            // Logariasmoi ends with 3 entries: the main one at index 0, then the two from the
            // first other employee.
            Logariasmoi.AddRange(Model.KiriaKartelaErgazomenou.Logariasmoi);
            // SelectMany concatenates each other employee's Logariasmoi in Model.Ergazomenoi
            // order, with no merging or removal of duplicates.
            Logariasmoi.AddRange(Model.Ergazomenoi.SelectMany((e) => e.Logariasmoi));

            Oraria.AddRange(Model.KiriaKartelaErgazomenou.Oraria);
            Oraria.AddRange(Model.Ergazomenoi.SelectMany((e) => e.Oraria));

            OikogeneiakesKatastasis.AddRange(Model.KiriaKartelaErgazomenou.OikogeneiakesKatastasis);
            OikogeneiakesKatastasis.AddRange(Model.Ergazomenoi.SelectMany((e) => e.OikogeneiakesKatastasis));

            Tekna.AddRange(Model.KiriaKartelaErgazomenou.Tekna);
            Tekna.AddRange(Model.Ergazomenoi.SelectMany((e) => e.Tekna));

            Sizigoi.AddRange(Model.KiriaKartelaErgazomenou.Sizigoi);
            Sizigoi.AddRange(Model.Ergazomenoi.SelectMany((e) => e.Sizigoi));

            AllaMeloi.AddRange(Model.KiriaKartelaErgazomenou.AllaMeloi);
            AllaMeloi.AddRange(Model.Ergazomenoi.SelectMany((e) => e.AllaMeloi));

            // The source collection is named Spoudes on the employee cards but is stored in
            // TitloiSpoudon here.
            TitloiSpoudon.AddRange(Model.KiriaKartelaErgazomenou.Spoudes);
            TitloiSpoudon.AddRange(Model.Ergazomenoi.SelectMany((e) => e.Spoudes));

            Glosses.AddRange(Model.KiriaKartelaErgazomenou.Glosses);
            Glosses.AddRange(Model.Ergazomenoi.SelectMany((e) => e.Glosses));

            Epimorfoseis.AddRange(Model.KiriaKartelaErgazomenou.Epimorfoseis);
            Epimorfoseis.AddRange(Model.Ergazomenoi.SelectMany((e) => e.Epimorfoseis));

            Deksiotites.AddRange(Model.KiriaKartelaErgazomenou.Deksiotites);
            Deksiotites.AddRange(Model.Ergazomenoi.SelectMany((e) => e.Deksiotites));

            // Contracts are gathered the same way; a non-empty result adds the Συμβάσεις tab in
            // the render.
            Symvaseis.AddRange(Model.KiriaKartelaErgazomenou.Simvaseis);
            Symvaseis.AddRange(Model.Ergazomenoi.SelectMany((e) => e.Simvaseis));
        }

        // Requests a render so the tabs reflect the freshly filled lists.
        StateHasChanged();
    }

    /// <summary>
    /// Builds FinalRequest for the merge call from Model and the category lists. Category lists
    /// become (EntityId, MergeAction) pairs, while the other collections are forwarded unchanged
    /// with one entry per employee.
    /// </summary>
    private void _fillFinalRequest()
    {
        // A new request per click ensures list properties from a previous attempt are not appended
        // to.
        FinalRequest = new();

        // The null-forgiving operator relies on Model being set: the merge button that leads here
        // is rendered only inside the Model != null branch.
        FinalRequest.ErgazomenosKiriosId = Model!.KiriaKartelaErgazomenou.Ergazomenos.Id;
        // Ids of the employees to merge, taken from the loaded detail and not from the query
        // array, in Model.Ergazomenoi order.
        FinalRequest.ToMergeErgazomenoiIds = Model.Ergazomenoi.Select((e) => e.Ergazomenos.Id).ToList();
        // Pedia is passed through as the same object reference held by Model.
        FinalRequest.Pedia = Model.Pedia;

        // Each displayed entry becomes an EntityAction with its entity id and its current
        // MergeAction; the order of the list is kept. For example, three accounts with ids 4, 7, 9
        // produce three actions in that order.
        FinalRequest.Logariasmoi = Logariasmoi.Select((l) => new EntityAction() { EntityId = l.Entity.Id, MergeAction = l.MergeAction }).ToList();
        FinalRequest.Oraria = Oraria.Select((l) => new EntityAction() { EntityId = l.Entity.Id, MergeAction = l.MergeAction }).ToList();
        FinalRequest.OikogeneiakesKatastasis = OikogeneiakesKatastasis.Select((l) => new EntityAction() { EntityId = l.Entity.Id, MergeAction = l.MergeAction }).ToList();
        FinalRequest.Tekna = Tekna.Select((l) => new EntityAction() { EntityId = l.Entity.Id, MergeAction = l.MergeAction }).ToList();
        FinalRequest.Sizigoi = Sizigoi.Select((l) => new EntityAction() { EntityId = l.Entity.Id, MergeAction = l.MergeAction }).ToList();
        FinalRequest.AllaMeloi = AllaMeloi.Select((l) => new EntityAction() { EntityId = l.Entity.Id, MergeAction = l.MergeAction }).ToList();
        // TitloiSpoudon is sent under the request's Spoudes property, matching the collection it
        // was built from.
        FinalRequest.Spoudes = TitloiSpoudon.Select((l) => new EntityAction() { EntityId = l.Entity.Id, MergeAction = l.MergeAction }).ToList();
        FinalRequest.Glosses = Glosses.Select((l) => new EntityAction() { EntityId = l.Entity.Id, MergeAction = l.MergeAction }).ToList();
        FinalRequest.Epimorfoseis = Epimorfoseis.Select((l) => new EntityAction() { EntityId = l.Entity.Id, MergeAction = l.MergeAction }).ToList();
        FinalRequest.Deksiotites = Deksiotites.Select((l) => new EntityAction() { EntityId = l.Entity.Id, MergeAction = l.MergeAction }).ToList();
        // Uses this.Symvaseis, the same contract list shown in the Συμβάσεις tab.
        FinalRequest.Simvaseis = this.Symvaseis.Select((l) => new EntityAction() { EntityId = l.Entity.Id, MergeAction = l.MergeAction }).ToList();

        // The following categories have no tab on this page. Each is sent as a list with one
        // element per employee: the main employee's collection first, then each other employee's.
        // With two others, every one of these lists has three elements.
        FinalRequest.KartesOrometrisis = new();
        FinalRequest.KartesOrometrisis.Add(Model.KiriaKartelaErgazomenou.KartesOrometrisis);
        // Select, not SelectMany, so each other employee's collection stays one element instead of
        // being flattened.
        FinalRequest.KartesOrometrisis.AddRange(Model.Ergazomenoi.Select((e) => e.KartesOrometrisis));

        FinalRequest.Proipiresies = new();
        FinalRequest.Proipiresies.Add(Model.KiriaKartelaErgazomenou.Proipiresies);
        FinalRequest.Proipiresies.AddRange(Model.Ergazomenoi.Select((e) => e.Proipiresies));

        FinalRequest.AmoivesPoines = new();
        FinalRequest.AmoivesPoines.Add(Model.KiriaKartelaErgazomenou.AmoivesPoines);
        FinalRequest.AmoivesPoines.AddRange(Model.Ergazomenoi.Select((e) => e.AmoivesPoines));

        FinalRequest.YpiresiakesMetavoles = new();
        FinalRequest.YpiresiakesMetavoles.Add(Model.KiriaKartelaErgazomenou.YpiresiakesMetavoles);
        FinalRequest.YpiresiakesMetavoles.AddRange(Model.Ergazomenoi.Select((e) => e.YpiresiakesMetavoles));

        FinalRequest.Entaksis = new();
        FinalRequest.Entaksis.Add(Model.KiriaKartelaErgazomenou.Entaksis);
        FinalRequest.Entaksis.AddRange(Model.Ergazomenoi.Select((e) => e.Entaksis));

        FinalRequest.Apospasis = new();
        FinalRequest.Apospasis.Add(Model.KiriaKartelaErgazomenou.Apospasis);
        FinalRequest.Apospasis.AddRange(Model.Ergazomenoi.Select((e) => e.Apospasis));

        FinalRequest.Topothetiseis = new();
        FinalRequest.Topothetiseis.Add(Model.KiriaKartelaErgazomenou.Topothetiseis);
        FinalRequest.Topothetiseis.AddRange(Model.Ergazomenoi.Select((e) => e.Topothetiseis));

        FinalRequest.Anapiries = new();
        FinalRequest.Anapiries.Add(Model.KiriaKartelaErgazomenou.Anapiries);
        FinalRequest.Anapiries.AddRange(Model.Ergazomenoi.Select((e) => e.Anapiries));

        FinalRequest.ProsopikaEggrafa = new();
        FinalRequest.ProsopikaEggrafa.Add(Model.KiriaKartelaErgazomenou.ProsopikaEggrafa);
        FinalRequest.ProsopikaEggrafa.AddRange(Model.Ergazomenoi.Select((e) => e.ProsopikaEggrafa));

        FinalRequest.Eggrafa = new();
        FinalRequest.Eggrafa.Add(Model.KiriaKartelaErgazomenou.Eggrafa);
        FinalRequest.Eggrafa.AddRange(Model.Ergazomenoi.Select((e) => e.Eggrafa));

        FinalRequest.ArcheiaErgani = new();
        FinalRequest.ArcheiaErgani.Add(Model.KiriaKartelaErgazomenou.ArcheiaErgani);
        FinalRequest.ArcheiaErgani.AddRange(Model.Ergazomenoi.Select((e) => e.ArcheiaErgani));

        FinalRequest.ArcheiaApd = new();
        FinalRequest.ArcheiaApd.Add(Model.KiriaKartelaErgazomenou.ArcheiaApd);
        FinalRequest.ArcheiaApd.AddRange(Model.Ergazomenoi.Select((e) => e.ArcheiaApd));

        FinalRequest.ApofasisKlimakion = new();
        FinalRequest.ApofasisKlimakion.Add(Model.KiriaKartelaErgazomenou.ApofasisKlimakion);
        FinalRequest.ApofasisKlimakion.AddRange(Model.Ergazomenoi.Select((e) => e.ApofasisKlimakion));

        FinalRequest.ApofasisVathmon = new();
        FinalRequest.ApofasisVathmon.Add(Model.KiriaKartelaErgazomenou.ApofasisVathmon);
        FinalRequest.ApofasisVathmon.AddRange(Model.Ergazomenoi.Select((e) => e.ApofasisVathmon));

        FinalRequest.Adeies = new();
        FinalRequest.Adeies.Add(Model.KiriaKartelaErgazomenou.Adeies);
        FinalRequest.Adeies.AddRange(Model.Ergazomenoi.Select((e) => e.Adeies));

        FinalRequest.Dedouleumena = new();
        FinalRequest.Dedouleumena.Add(Model.KiriaKartelaErgazomenou.Dedouleumena);
        FinalRequest.Dedouleumena.AddRange(Model.Ergazomenoi.Select((e) => e.Dedouleumena));

        FinalRequest.KatastasisFMY = new();
        FinalRequest.KatastasisFMY.Add(Model.KiriaKartelaErgazomenou.KatastasisFMY);
        // KatastasisFMY is the last collection; none of these per-employee collections is changed
        // before sending.
        FinalRequest.KatastasisFMY.AddRange(Model.Ergazomenoi.Select((e) => e.KatastasisFMY));
    }

    /// <summary>
    /// Builds the page by hand with the render tree builder. Sequence numbers are fixed per source
    /// position, which lets Blazor diff the output between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The loader is emitted on every render, whatever the state of Model, and shows or hides
        // itself from IsLoading.
        builder.OpenComponent<EgLoader>(0);
        builder.AddAttribute(1, "IsLoading", IsLoading);
        builder.CloseComponent();

        // Everything below needs the loaded detail. Before the load finishes, or when it returned
        // null, only the loader exists on the page.
        if (Model != null)
        {
            // The main employee's identity record feeds the header, the first fieldset and the
            // confirmation message.
            var kyrios = Model.KiriaKartelaErgazomenou.Ergazomenos;

            // Opens section, card and, at 256, card-body. All three stay open until the three
            // closes at the end of this branch.
            builder.OpenElement(2, "section");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "card");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card-header gradient-header py-1 d-flex flex-row");
            builder.OpenElement(7, "h4");
            builder.AddAttribute(8, "class", "card-title py-1 my-auto mr-auto");
            // Raw markup for the icon and heading text, followed by the main employee's surname
            // and first name as escaped text content.
            builder.AddMarkupContent(9, "<i class=\"fas fa-layer-group\"></i> Συγχώνευση Εργαζομένου ");
            builder.AddContent(10, kyrios.Eponimo);
            builder.AddContent(11, " ");
            builder.AddContent(12, kyrios.Onoma);
            builder.CloseElement();
            builder.CloseElement();
            // Whitespace-only markup between elements, kept so the spacing matches the template
            // layout.
            builder.AddMarkupContent(13, "\r\n            ");

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "card-body");

            // Fieldset for the main employee: one Bootstrap row with Id, code, full name with edit
            // link, father's name, tax id and social security number.
            builder.OpenComponent<EgFieldSet>(16);
            builder.AddAttribute(17, "Label", "Κύριος Εργαζόμενος");
            builder.AddAttribute(18, "Class", "mb-2");
            // The fragment captures kyrios, so it renders whatever that record holds when the
            // fieldset invokes it.
            builder.AddAttribute(19, "Content", (RenderFragment)(content =>
            {
                content.OpenElement(20, "div");
                content.AddAttribute(21, "class", "row");

                content.OpenElement(22, "div");
                content.AddAttribute(23, "class", "col mb-1");
                content.AddMarkupContent(24, "<label class=\"font-weight-bold\">Id:</label>\r\n                                ");
                content.OpenElement(25, "span");
                content.AddAttribute(26, "class", "ml-1");
                content.AddContent(27, kyrios.Id);
                content.CloseElement();
                content.CloseElement();
                content.AddMarkupContent(28, "\r\n                            ");

                content.OpenElement(29, "div");
                content.AddAttribute(30, "class", "col mb-1");
                content.AddMarkupContent(31, "<label class=\"font-weight-bold\">Κωδικός:</label>\r\n                                ");
                content.OpenElement(32, "span");
                content.AddAttribute(33, "class", "ml-1");
                content.AddContent(34, kyrios.Kodikos);
                content.CloseElement();
                content.CloseElement();
                content.AddMarkupContent(35, "\r\n                            ");

                content.OpenElement(36, "div");
                content.AddAttribute(37, "class", "col-md-3 mb-1");
                content.AddMarkupContent(38, "<label class=\"font-weight-bold\">Όνοματεπώνυμο:</label>\r\n                                ");
                content.OpenElement(39, "span");
                content.AddAttribute(40, "class", "ml-1");
                content.AddContent(41, kyrios.Onoma);
                content.AddContent(42, " ");
                content.AddContent(43, kyrios.Eponimo);
                content.AddMarkupContent(44, "\r\n                                    ");
                content.OpenElement(45, "a");
                content.AddAttribute(46, "class", "btn btn-primary btn-sm mb-0 ml-1");
                content.AddAttribute(47, "style", "margin-bottom: 0.15rem !important;padding: 0 0.25rem;");
                // Links to the employee's own page in a new browser tab, so this merge page and
                // its chosen actions stay open.
                content.AddAttribute(48, "href", $"/m/Ergazomenos/{kyrios.Id}");
                content.AddAttribute(49, "target", "_blank");
                content.AddMarkupContent(50, "<i class=\"fas fa-user-edit\"></i>");
                content.CloseElement();
                content.CloseElement();
                content.CloseElement();
                content.AddMarkupContent(51, "\r\n                            ");

                content.OpenElement(52, "div");
                content.AddAttribute(53, "class", "col mb-1");
                content.AddMarkupContent(54, "<label class=\"font-weight-bold\">Όνομα Πατρός:</label>\r\n                                ");
                content.OpenElement(55, "span");
                content.AddAttribute(56, "class", "ml-1");
                content.AddContent(57, kyrios.OnomaPatros);
                content.CloseElement();
                content.CloseElement();
                content.AddMarkupContent(58, "\r\n                            ");

                content.OpenElement(59, "div");
                content.AddAttribute(60, "class", "col mb-1");
                content.AddMarkupContent(61, "<label class=\"font-weight-bold\">ΑΦΜ:</label>\r\n                                ");
                content.OpenElement(62, "span");
                content.AddAttribute(63, "class", "ml-1");
                content.AddContent(64, kyrios.Afm);
                content.CloseElement();
                content.CloseElement();
                content.AddMarkupContent(65, "\r\n                            ");

                content.OpenElement(66, "div");
                content.AddAttribute(67, "class", "col mb-1");
                content.AddMarkupContent(68, "<label class=\"font-weight-bold\">ΑΜΚΑ:</label>\r\n                                ");
                content.OpenElement(69, "span");
                content.AddAttribute(70, "class", "ml-1");
                content.AddContent(71, kyrios.Amka);
                content.CloseElement();
                content.CloseElement();

                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(72, "\r\n\r\n                ");

            // Fieldset listing every employee to be merged, one row each, with the same fields as
            // the main employee.
            builder.OpenComponent<EgFieldSet>(73);
            builder.AddAttribute(74, "Label", "Εργαζόμενοι προς Συγχώνευση");
            builder.AddAttribute(75, "Content", (RenderFragment)(content =>
            {
                // Every iteration reuses the same sequence numbers, which Blazor allows for loops.
                // Rows are matched by position because no key is set.
                foreach (var ergazomenos in Model.Ergazomenoi)
                {
                    // The identity record of one card in Model.Ergazomenoi; the card also carries
                    // that employee's category collections.
                    var item = ergazomenos.Ergazomenos;

                    content.OpenElement(76, "div");
                    content.AddAttribute(77, "class", "row");

                    content.OpenElement(78, "div");
                    content.AddAttribute(79, "class", "col mb-1");
                    content.AddMarkupContent(80, "<label class=\"font-weight-bold\">Id:</label>\r\n                                    ");
                    content.OpenElement(81, "span");
                    content.AddAttribute(82, "class", "ml-1");
                    content.AddContent(83, item.Id);
                    content.CloseElement();
                    content.CloseElement();
                    content.AddMarkupContent(84, "\r\n                                ");

                    content.OpenElement(85, "div");
                    content.AddAttribute(86, "class", "col mb-1");
                    content.AddMarkupContent(87, "<label class=\"font-weight-bold\">Κωδικός:</label>\r\n                                    ");
                    content.OpenElement(88, "span");
                    content.AddAttribute(89, "class", "ml-1");
                    content.AddContent(90, item.Kodikos);
                    content.CloseElement();
                    content.CloseElement();
                    content.AddMarkupContent(91, "\r\n                                ");

                    content.OpenElement(92, "div");
                    content.AddAttribute(93, "class", "col-md-3 mb-1");
                    content.AddMarkupContent(94, "<label class=\"font-weight-bold\">Όνοματεπώνυμο:</label>\r\n                                    ");
                    content.OpenElement(95, "span");
                    content.AddAttribute(96, "class", "ml-1");
                    content.AddContent(97, item.Onoma);
                    content.AddContent(98, " ");
                    content.AddContent(99, item.Eponimo);
                    content.AddMarkupContent(100, "\r\n                                        ");
                    content.OpenElement(101, "a");
                    content.AddAttribute(102, "class", "btn btn-primary btn-sm mb-0 ml-1");
                    content.AddAttribute(103, "style", "margin-bottom: 0.15rem !important;padding: 0 0.25rem;");
                    // Each row's button opens that employee's page in a new tab, using its own Id.
                    content.AddAttribute(104, "href", $"/m/Ergazomenos/{item.Id}");
                    content.AddAttribute(105, "target", "_blank");
                    content.AddMarkupContent(106, "<i class=\"fas fa-user-edit\"></i>");
                    content.CloseElement();
                    content.CloseElement();
                    content.CloseElement();
                    content.AddMarkupContent(107, "\r\n                                ");

                    content.OpenElement(108, "div");
                    content.AddAttribute(109, "class", "col mb-1");
                    content.AddMarkupContent(110, "<label class=\"font-weight-bold\">Όνομα Πατρός:</label>\r\n                                    ");
                    content.OpenElement(111, "span");
                    content.AddAttribute(112, "class", "ml-1");
                    content.AddContent(113, item.OnomaPatros);
                    content.CloseElement();
                    content.CloseElement();
                    content.AddMarkupContent(114, "\r\n                                ");

                    content.OpenElement(115, "div");
                    content.AddAttribute(116, "class", "col mb-1");
                    content.AddMarkupContent(117, "<label class=\"font-weight-bold\">ΑΦΜ:</label>\r\n                                    ");
                    content.OpenElement(118, "span");
                    content.AddAttribute(119, "class", "ml-1");
                    content.AddContent(120, item.Afm);
                    content.CloseElement();
                    content.CloseElement();
                    content.AddMarkupContent(121, "\r\n                                ");

                    content.OpenElement(122, "div");
                    content.AddAttribute(123, "class", "col mb-1");
                    content.AddMarkupContent(124, "<label class=\"font-weight-bold\">ΑΜΚΑ:</label>\r\n                                    ");
                    content.OpenElement(125, "span");
                    content.AddAttribute(126, "class", "ml-1");
                    content.AddContent(127, item.Amka);
                    content.CloseElement();
                    content.CloseElement();

                    content.CloseElement();
                }
            }));
            builder.CloseComponent();

            // After a successful merge, the confirmation replaces the button and tabs, so no
            // further actions can be chosen or sent.
            if (IsSingoneusiCompleted)
            {
                builder.OpenElement(128, "p");
                builder.AddAttribute(129, "class", "alert alert-info mt-3");
                builder.AddAttribute(130, "role", "alert");
                // The message states that the main employee was kept, followed by the name, an
                // edit link and the Id.
                builder.AddMarkupContent(131, "\r\n                        Η συγχώνευση ολοκληρώθηκε. Έχει διατηρηθεί ο κύριος εργαζόμενος\r\n                        ");
                builder.OpenElement(132, "span");
                builder.AddAttribute(133, "class", "ml-1");
                builder.AddContent(134, kyrios.Onoma);
                builder.AddContent(135, " ");
                builder.AddContent(136, kyrios.Eponimo);
                builder.AddMarkupContent(137, "\r\n                            ");
                builder.OpenElement(138, "a");
                builder.AddAttribute(139, "class", "btn btn-primary btn-sm mb-0 ml-1");
                builder.AddAttribute(140, "style", "margin-bottom: 0.15rem !important;padding: 0 0.25rem;");
                // The confirmation links to the kept main employee, whose Id is the one sent as
                // ErgazomenosKiriosId.
                builder.AddAttribute(141, "href", $"/m/Ergazomenos/{kyrios.Id}");
                builder.AddAttribute(142, "target", "_blank");
                builder.AddMarkupContent(143, "<i class=\"fas fa-user-edit\"></i>");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(144, "\r\n                        με Id ");
                builder.AddContent(145, kyrios.Id);
                builder.AddMarkupContent(146, ".\r\n                    ");
                builder.CloseElement();
            }
            else
            {
                // Right-aligned merge button shown only while no merge has succeeded.
                builder.OpenElement(147, "div");
                builder.AddAttribute(148, "class", "d-flex justify-content-end");
                builder.OpenElement(149, "button");
                builder.AddAttribute(150, "class", "btn btn-primary mb-0");
                builder.AddAttribute(151, "type", "button");
                // Creating the callback with this as receiver makes Blazor re-render the component
                // after `OnSygxoneusiClicked` completes.
                builder.AddAttribute(152, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSygxoneusiClicked));
                builder.AddMarkupContent(153, "<i class=\"fas fa-save\"></i> ΣΥΓΧΩΝΕΥΣΗ\r\n                        ");
                builder.CloseElement();
                builder.CloseElement();

                // The tab strip holds one tab per category. Their list components receive the
                // shared lists, whose items are read back at merge time.
                builder.OpenComponent<TelerikTabStrip>(154);
                builder.AddAttribute(155, "Class", "mt-2");
                builder.AddAttribute(156, "ChildContent", (RenderFragment)(tabs =>
                {
                    // The first two tabs are always present and get the whole Model instead of a
                    // category list.
                    tabs.OpenComponent<TabStripTab>(157);
                    tabs.AddAttribute(158, "Title", "Βασικά Πεδία");
                    tabs.AddAttribute(159, "ChildContent", (RenderFragment)(tab =>
                    {
                        tab.OpenComponent<MergeVasikaPediaList>(160);
                        tab.AddAttribute(161, "Model", Model);
                        tab.CloseComponent();
                    }));
                    tabs.CloseComponent();
                    tabs.AddMarkupContent(162, "\r\n                        ");

                    tabs.OpenComponent<TabStripTab>(163);
                    tabs.AddAttribute(164, "Title", "Πλήθη");
                    tabs.AddAttribute(165, "ChildContent", (RenderFragment)(tab =>
                    {
                        tab.OpenComponent<MergePlithoiList>(166);
                        tab.AddAttribute(167, "Model", Model);
                        tab.CloseComponent();
                    }));
                    tabs.CloseComponent();

                    // Each remaining tab appears only when its flattened list has at least one
                    // entry, across all employees.
                    if (Symvaseis.Count > 0)
                    {
                        tabs.OpenComponent<TabStripTab>(168);
                        tabs.AddAttribute(169, "Title", "Συμβάσεις");
                        tabs.AddAttribute(170, "ChildContent", (RenderFragment)(tab =>
                        {
                            // Receives the same Symvaseis instance that `_fillFinalRequest` maps
                            // to Simvaseis.
                            tab.OpenComponent<MergeSymvaseisList>(171);
                            tab.AddAttribute(172, "Symvaseis", Symvaseis);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }

                    if (Logariasmoi.Count > 0)
                    {
                        tabs.OpenComponent<TabStripTab>(173);
                        tabs.AddAttribute(174, "Title", "Λογαριασμοί");
                        tabs.AddAttribute(175, "ChildContent", (RenderFragment)(tab =>
                        {
                            tab.OpenComponent<MergeLogariasmoiList>(176);
                            tab.AddAttribute(177, "Logariasmoi", Logariasmoi);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }

                    if (Oraria.Count > 0)
                    {
                        tabs.OpenComponent<TabStripTab>(178);
                        tabs.AddAttribute(179, "Title", "Ωράρια");
                        tabs.AddAttribute(180, "ChildContent", (RenderFragment)(tab =>
                        {
                            tab.OpenComponent<MergeOrariaList>(181);
                            tab.AddAttribute(182, "Oraria", Oraria);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }

                    if (OikogeneiakesKatastasis.Count > 0)
                    {
                        tabs.OpenComponent<TabStripTab>(183);
                        tabs.AddAttribute(184, "Title", "Οικογενειακές Καταστάσεις");
                        tabs.AddAttribute(185, "ChildContent", (RenderFragment)(tab =>
                        {
                            tab.OpenComponent<MergeOikogeneiakesKatastasisList>(186);
                            tab.AddAttribute(187, "OikogeneiakesKatastasis", OikogeneiakesKatastasis);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }

                    if (Tekna.Count > 0)
                    {
                        tabs.OpenComponent<TabStripTab>(188);
                        tabs.AddAttribute(189, "Title", "Τέκνα");
                        tabs.AddAttribute(190, "ChildContent", (RenderFragment)(tab =>
                        {
                            // MergeMeloiList is used for children, spouses and other members
                            // alike, each time with its own list.
                            tab.OpenComponent<MergeMeloiList>(191);
                            tab.AddAttribute(192, "Meloi", Tekna);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }

                    if (Sizigoi.Count > 0)
                    {
                        tabs.OpenComponent<TabStripTab>(193);
                        tabs.AddAttribute(194, "Title", "Σύζυγοι");
                        tabs.AddAttribute(195, "ChildContent", (RenderFragment)(tab =>
                        {
                            tab.OpenComponent<MergeMeloiList>(196);
                            tab.AddAttribute(197, "Meloi", Sizigoi);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }

                    if (AllaMeloi.Count > 0)
                    {
                        tabs.OpenComponent<TabStripTab>(198);
                        tabs.AddAttribute(199, "Title", "Άλλα Μέλη");
                        tabs.AddAttribute(200, "ChildContent", (RenderFragment)(tab =>
                        {
                            tab.OpenComponent<MergeMeloiList>(201);
                            tab.AddAttribute(202, "Meloi", AllaMeloi);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }

                    if (TitloiSpoudon.Count > 0)
                    {
                        tabs.OpenComponent<TabStripTab>(203);
                        tabs.AddAttribute(204, "Title", "Σπουδές");
                        tabs.AddAttribute(205, "ChildContent", (RenderFragment)(tab =>
                        {
                            // Receives TitloiSpoudon, which is sent as Spoudes in the final
                            // request.
                            tab.OpenComponent<MergeTitloiSpoudon>(206);
                            tab.AddAttribute(207, "TitloiSpoudon", TitloiSpoudon);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }

                    if (Glosses.Count > 0)
                    {
                        tabs.OpenComponent<TabStripTab>(208);
                        tabs.AddAttribute(209, "Title", "Γλώσσες");
                        tabs.AddAttribute(210, "ChildContent", (RenderFragment)(tab =>
                        {
                            tab.OpenComponent<MergeGlossesList>(211);
                            tab.AddAttribute(212, "Glosses", Glosses);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }

                    if (Epimorfoseis.Count > 0)
                    {
                        tabs.OpenComponent<TabStripTab>(213);
                        tabs.AddAttribute(214, "Title", "Επιμορφώσεις");
                        tabs.AddAttribute(215, "ChildContent", (RenderFragment)(tab =>
                        {
                            tab.OpenComponent<MergeEpimorfoseisList>(216);
                            tab.AddAttribute(217, "Epimorfoseis", Epimorfoseis);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }

                    // Skills is the last tab; it is shown only when any employee has at least one
                    // skill entry.
                    if (Deksiotites.Count > 0)
                    {
                        tabs.OpenComponent<TabStripTab>(218);
                        tabs.AddAttribute(219, "Title", "Δεξιότητες");
                        tabs.AddAttribute(220, "ChildContent", (RenderFragment)(tab =>
                        {
                            tab.OpenComponent<MergeDeksiotitesList>(221);
                            tab.AddAttribute(222, "Deksiotites", Deksiotites);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }
                }));
                // Closes the tab strip. The three closes that follow end card-body, card and
                // section, which were opened at the start of this branch.
                builder.CloseComponent();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }

}
