/*
 * Renders the basic-details form of an employee card by building the Blazor render tree by hand
 * over the parent's Model, and every input writes its edits straight back into Model through a
 * setter lambda. Lookup lists arrive as key/text pairs and feed combo boxes, and small helpers
 * wrap each input in a render region. The component also owns two modals: one edits the old code,
 * and one hosts the disability list. That list's callbacks fill AnapiriaErgazomenouListLength and
 * EnergiAnapiria, which OnAnapiriaModalClose then folds into Model's disability summary. Model and
 * AppStateService are dereferenced without null checks, so both must be set before the first
 * render.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Anapiria;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos.Partials;

/// <summary>
/// LayoutAttribute only takes effect when this component is rendered as a routed page; when it is
/// embedded as a child component, the layout is not applied.
/// </summary>
[Layout(typeof(LayoutChooser))]
public class ErgazomenosVasikaPedia : ComponentBase
{
    /// <summary>
    /// Every field on the form reads from and writes into this object directly, and the disability
    /// summary fields are overwritten whenever the disability modal closes.
    /// </summary>
    [Parameter]
    public ErgazomenosDetailDto Model { get; set; }
    [Parameter]
    public EditContext FormEditContext { get; set; }
    /// <summary>
    /// Each lookup list below is made of key/text pairs: AddComboBox shows each pair's Value as
    /// text and stores its Key in the bound nullable int.
    /// </summary>
    [Parameter]
    public List<Pair<int, string>> Fyla { get; set; }
    [Parameter]
    public List<Pair<int, string>> KatastaseisErgazomenou { get; set; }
    [Parameter]
    public List<Pair<int, string>> TropoiLeitourgiasYpologismou { get; set; }
    [Parameter]
    public List<Pair<int, string>> EidiTaftotitas { get; set; }
    [Parameter]
    public List<Pair<int, string>> Doys { get; set; }
    [Parameter]
    public List<Pair<int, string>> AitiologiesApoxorisis { get; set; }
    /// <summary>
    /// Raised with the list that the disability list hands up; this component only relays it and
    /// keeps no copy.
    /// </summary>
    [Parameter]
    public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChanged { get; set; }
    [Parameter]
    public List<ErgazomenosEggrafoListDto> Eggrafa { get; set; }

    /// <summary>
    /// Chooses which comment field the text area edits: Misthodosia edits ScholioMisthodosia, and
    /// every other value, including this default, edits Scholio.
    /// </summary>
    [Parameter]
    public HrApp HrApp { get; set; } = HrApp.Pliroforiki;
    /// <summary>
    /// Read only for FrontEndOptions, whose absence makes the tax and social-security checks count
    /// as on.
    /// </summary>
    [Parameter]
    public IProsopikoAppStateService AppStateService { get; set; }

    /// <summary>
    /// Bridges the nullable enum on Model to the nullable int the combo box works with, for example
    /// key 2 in Fyla is stored as (Fylo?)2. Enum casts in C# do not check that the member exists,
    /// so a key with no matching member is still stored.
    /// </summary>
    public int? SelectedFylo
    {
        get
        {
            if (Model.Fylo.HasValue)
                return (int?)Model.Fylo.Value;
            return null;
        }
        set => Model.Fylo = (AnthropinoDynamiko.OrganogrammaApp.DataModel.Fylo?)value;
    }
    /// <summary>
    /// Empty or whitespace-only input is stored as null, so clearing the box leaves no blank string
    /// in Model. Non-blank text is kept as typed, untrimmed: " 123" stays " 123".
    /// </summary>
    public string SelectedAfm
    {
        get => Model.Afm;
        set => Model.Afm = string.IsNullOrWhiteSpace(value) ? null : value;
    }
    /// <summary>
    /// Same blank-to-null rule as SelectedAfm, applied to Model.Amka.
    /// </summary>
    public string SelectedAmka
    {
        get => Model.Amka;
        set => Model.Amka = string.IsNullOrWhiteSpace(value) ? null : value;
    }

    /// <summary>
    /// Set true by the pen button next to the code label, and set false both by the modal's own
    /// close and by its Κλείσιμο button.
    /// </summary>
    public bool IsEditPaliosKodikosModalOpen { get; set; }
    /// <summary>
    /// Row count reported by the disability list through OnSubsetLengthChanged. It stays 0 until
    /// the list reports, and it is read only when the modal closes.
    /// </summary>
    public int AnapiriaErgazomenouListLength { get; set; }

    /// <summary>
    /// Active disability last reported by the list through EnergiAnapiriaCalc; it may be null,
    /// which means there is none.
    /// </summary>
    public ErgazomenosAnapiriaDto EnergiAnapiria { get; set; }

    public bool IsAnapiriaModalOpen { get; set; }

    /// <summary>
    /// Requests a render so the Modal receives IsOpen = true.
    /// </summary>
    private void OnAnapiriaOpenHandler()
    {
        IsAnapiriaModalOpen = true;
        StateHasChanged();
    }
    /// <summary>
    /// Rebuilds Model's disability summary from what the list last reported. The percentage and end
    /// date are cleared first, so values from an earlier active disability cannot survive when none
    /// is active now. For example, 2 rows with an active 40% entry ending on a date give
    /// HasAnapiria true, percentage 40 and that end date. 0 rows with a null active entry give
    /// false, null and null.
    /// </summary>
    private void OnAnapiriaModalClose()
    {
        Model.HasAnapiria = AnapiriaErgazomenouListLength > 0;
        Model.PosostoEnergisAnapirias = null;
        Model.ImerominiaAnapiriasEos = null;
        if (EnergiAnapiria != null)
        {
            Model.PosostoEnergisAnapirias = EnergiAnapiria.PosostoAnapirias;
            if (EnergiAnapiria.Eos.HasValue)
                Model.ImerominiaAnapiriasEos = EnergiAnapiria.Eos.Value;
        }
        // The flag is reset after this render request. Because the handler runs through an
        // EventCallback bound to this component, the component renders again once the handler
        // returns, so the closed state still reaches the modal.
        StateHasChanged();
        IsAnapiriaModalOpen = false;
    }

    /// <summary>
    /// Callback from the disability list: it stores the count that OnAnapiriaModalClose turns into
    /// HasAnapiria.
    /// </summary>
    public void OnAnapiriaErgazomenouSubsetLengthChanged(int length)
    {
        AnapiriaErgazomenouListLength = length;
        StateHasChanged();
    }

    /// <summary>
    /// Callback from the disability list: it stores the active disability whose percentage and end
    /// date are copied into Model on close.
    /// </summary>
    public void EnergiAnapiriaCalc(ErgazomenosAnapiriaDto energiAnapiria)
    {
        EnergiAnapiria = energiAnapiria;
        StateHasChanged();
    }

    /// <summary>
    /// Sequence numbers are literal and unique within each builder, and both branches of a
    /// condition use their own numbers (67/68, 73/74, 188/189) so the diff can match frames across
    /// renders. Each helper opens a region, which is why its inner numbering can restart at 0.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // When employee checks are turned off, the tax and social-security number labels below
        // render without the required asterisk. The card may render before the app has loaded its
        // options (a card opened at its own address); the checks then count as on.
        bool isErgazomenosChecksDisabled = AppStateService.FrontEndOptions?.IsErgazomenosChecksDisabled == true;

        // Kodikos, Katastasi, Fylo, Imerominia Gennisis
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "form-group row");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-md-3");
        builder.OpenElement(4, "label");
        builder.AddContent(5, "Κωδικός ");
        builder.OpenElement(6, "span");
        builder.AddAttribute(7, "class", "d-inline-flex align-items-center");
        // The old code is shown beside the label only when it is non-empty; the pen button that
        // follows is always rendered, so an old code can be added even when there is none yet.
        if (!string.IsNullOrEmpty(Model.PaliosKodikos))
        {
            builder.OpenElement(8, "span");
            builder.AddContent(9, "(Π.Κ. " + Model.PaliosKodikos + ")");
            builder.CloseElement();
        }
        builder.OpenElement(10, "button");
        builder.AddAttribute(11, "type", "button");
        builder.AddAttribute(12, "class", "btn btn-flat-primary btn-sm p-0 m-0 ml-1");
        // Only raises the modal flag; the re-render that follows every EventCallback on this
        // component then opens the modal.
        builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsEditPaliosKodikosModalOpen = true));
        builder.AddMarkupContent(14, "<i class=\"fas fa-pen\"></i>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        AddTextInput(builder, 15, "form-control", false, Model.Kodikos, value => Model.Kodikos = value);
        builder.CloseElement();

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "col-md-3");
        // The status is shown as a plain span with no input, so it cannot be edited here. The
        // katastasi class on the icon span is what the tooltip's TargetSelector finds.
        builder.AddMarkupContent(18, "<label class=\"d-flex align-items-center\">Κατάσταση <span class=\"ml-1 katastasi\"><i class=\"fa-regular fa-circle-question\"></i></span></label>");
        builder.OpenElement(19, "span");
        builder.AddAttribute(20, "class", "form-control");
        builder.AddContent(21, EnumHelper.GetDescription(Model.Katastasi));
        builder.CloseElement();
        builder.OpenComponent<TelerikTooltip>(22);
        builder.AddAttribute(23, "TargetSelector", "span.katastasi");
        // The tooltip template ignores its context and starts a fresh fragment whose numbering
        // begins at 0.
        builder.AddAttribute(24, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltipBuilder =>
            tooltipBuilder.AddMarkupContent(0, "<p>Η κατάσταση του Εργαζομένου είναι υπολογιζόμενο πεδίο με βάση τις Συμβάσεις και δεν επιτρέπεται η χειροκίνητη μεταβολή του.</p>")));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "col-md-3");
        builder.AddMarkupContent(27, "<label>Φύλο</label>");
        // Bound through SelectedFylo rather than Model.Fylo, so the int/enum conversion happens in
        // one place.
        AddComboBox(builder, 28, Fyla, SelectedFylo, value => SelectedFylo = value, () => SelectedFylo);
        builder.CloseElement();

        builder.OpenElement(29, "div");
        builder.AddAttribute(30, "class", "col-md-3");
        builder.AddMarkupContent(31, "<label>Ημ. Γέννησης</label>");
        // DateTime.Now is evaluated on each render and passed as Max, so a birth date later than
        // the current moment cannot be picked. No other date picker here gets a Max.
        AddDatePicker(builder, 32, Model.ImerominiaGennisis, value => Model.ImerominiaGennisis = value, () => Model.ImerominiaGennisis, DateTime.Now);
        builder.CloseElement();
        builder.CloseElement();

        // Eponimo, Onoma
        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "form-group row");

        builder.OpenElement(35, "div");
        builder.AddAttribute(36, "class", "col-md-6");
        // The asterisk shows only while the field is blank, so it disappears once a surname is
        // typed and comes back if the field is cleared to spaces.
        AddRequiredLabel(builder, 37, "Επώνυμο", string.IsNullOrWhiteSpace(Model.Eponimo));
        AddTextInput(builder, 38, "form-control font-weight-bold", true, Model.Eponimo, value => Model.Eponimo = value);
        // ValidationMessage needs an EditContext cascaded from an enclosing form and throws
        // without one; its text comes from whatever validation that form's EditContext runs.
        AddValidationMessage(builder, 39, () => Model.Eponimo);
        builder.CloseElement();

        builder.OpenElement(40, "div");
        builder.AddAttribute(41, "class", "col-md-6");
        AddRequiredLabel(builder, 42, "Όνομα", string.IsNullOrWhiteSpace(Model.Onoma));
        AddTextInput(builder, 43, "form-control font-weight-bold", true, Model.Onoma, value => Model.Onoma = value);
        AddValidationMessage(builder, 44, () => Model.Onoma);
        builder.CloseElement();
        builder.CloseElement();

        // Goneis
        builder.OpenElement(45, "div");
        builder.AddAttribute(46, "class", "form-group row");

        builder.OpenElement(47, "div");
        builder.AddAttribute(48, "class", "col-md-3");
        builder.AddMarkupContent(49, "<label>Όνομα Πατρός</label>");
        AddTextInput(builder, 50, "form-control font-weight-bold", false, Model.OnomaPatros, value => Model.OnomaPatros = value);
        builder.CloseElement();

        builder.OpenElement(51, "div");
        builder.AddAttribute(52, "class", "col-md-3");
        builder.AddMarkupContent(53, "<label>Επώνυμο Πατρός</label>");
        AddTextInput(builder, 54, "form-control", false, Model.EponimoPatros, value => Model.EponimoPatros = value);
        builder.CloseElement();

        builder.OpenElement(55, "div");
        builder.AddAttribute(56, "class", "col-md-3");
        builder.AddMarkupContent(57, "<label>Όνομα Μητρός</label>");
        AddTextInput(builder, 58, "form-control", false, Model.OnomaMitros, value => Model.OnomaMitros = value);
        builder.CloseElement();

        builder.OpenElement(59, "div");
        builder.AddAttribute(60, "class", "col-md-3");
        builder.AddMarkupContent(61, "<label>Επώνυμο Μητρός</label>");
        AddTextInput(builder, 62, "form-control", false, Model.EponimoMitros, value => Model.EponimoMitros = value);
        builder.CloseElement();
        builder.CloseElement();

        // Afm, Amka, AM IKA, Doy
        builder.OpenElement(63, "div");
        builder.AddAttribute(64, "class", "form-group row");

        builder.OpenElement(65, "div");
        builder.AddAttribute(66, "class", "col-md-3");
        // With the checks on, ΑΦΜ gets the conditional asterisk; with them off, a plain label is
        // emitted under its own sequence number.
        if (!isErgazomenosChecksDisabled)
            AddRequiredLabel(builder, 67, "ΑΦΜ", string.IsNullOrWhiteSpace(Model.Afm));
        else
            builder.AddMarkupContent(68, "<label>ΑΦΜ</label>");
        // Input goes through SelectedAfm so that a blank entry becomes null, while the message is
        // keyed on Model.Afm, the same property the wrapper writes.
        AddTextInput(builder, 69, "form-control", true, SelectedAfm, value => SelectedAfm = value);
        AddValidationMessage(builder, 70, () => Model.Afm);
        builder.CloseElement();

        builder.OpenElement(71, "div");
        builder.AddAttribute(72, "class", "col-md-3");
        if (!isErgazomenosChecksDisabled)
            AddRequiredLabel(builder, 73, "ΑΜΚΑ", string.IsNullOrWhiteSpace(Model.Amka));
        else
            builder.AddMarkupContent(74, "<label>ΑΜΚΑ</label>");
        AddTextInput(builder, 75, "form-control", true, SelectedAmka, value => SelectedAmka = value);
        AddValidationMessage(builder, 76, () => Model.Amka);
        builder.CloseElement();

        builder.OpenElement(77, "div");
        builder.AddAttribute(78, "class", "col-md-3");
        builder.OpenElement(79, "div");
        builder.AddAttribute(80, "class", "d-flex align-items-center justify-content-between");
        builder.AddMarkupContent(81, "<label>Α.Μ ΙΚΑ/ΕΦΚΑ</label>");
        builder.OpenElement(82, "div");
        builder.AddAttribute(83, "class", "d-flex align-items-center");
        // A parent-supplied Id is passed to the checkbox; the label text beside it is separate
        // markup and is not linked to that Id.
        AddCheckBox(builder, 84, "PalaiosAsfalismenos", Model.PalaiosAsfalismenos, value => Model.PalaiosAsfalismenos = value, () => Model.PalaiosAsfalismenos);
        builder.AddMarkupContent(85, "<small class=\"ml-1\">ΠΑΛΑΙΟΣ ΑΣΦ/ΝΟΣ</small>");
        builder.CloseElement();
        builder.CloseElement();
        AddTextInput(builder, 86, "form-control", false, Model.ArithmosMitroouIka, value => Model.ArithmosMitroouIka = value);
        builder.CloseElement();

        builder.OpenElement(87, "div");
        builder.AddAttribute(88, "class", "col-md-3");
        builder.AddMarkupContent(89, "<label>Δ.Ο.Υ</label>");
        AddComboBox(builder, 90, Doys, Model.DoyId, value => Model.DoyId = value, () => Model.DoyId);
        builder.CloseElement();
        builder.CloseElement();

        // Taftotita
        builder.OpenElement(91, "div");
        builder.AddAttribute(92, "class", "form-group row");

        builder.OpenElement(93, "div");
        builder.AddAttribute(94, "class", "col-md-3");
        // The ID type is marked as required only when an ID number is present but no type is
        // chosen. "AB123" with no type shows the asterisk, while both fields empty shows none.
        AddRequiredLabel(builder, 95, "Είδος ΑΔΤ", !string.IsNullOrWhiteSpace(Model.ArithmosTaftotitas) && !Model.EidosTaftotitasId.HasValue);
        builder.OpenElement(96, "div");
        AddComboBox(builder, 97, EidiTaftotitas, Model.EidosTaftotitasId, value => Model.EidosTaftotitasId = value, () => Model.EidosTaftotitasId);
        AddValidationMessage(builder, 98, () => Model.EidosTaftotitasId);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(99, "div");
        builder.AddAttribute(100, "class", "col-md-3");
        builder.AddMarkupContent(101, "<label>ΑΔΤ</label>");
        AddTextInput(builder, 102, "form-control", false, Model.ArithmosTaftotitas, value => Model.ArithmosTaftotitas = value);
        builder.CloseElement();

        builder.OpenElement(103, "div");
        builder.AddAttribute(104, "class", "col-3");
        builder.AddMarkupContent(105, "<label>Ημ. Έκδοσης ΑΔΤ</label>");
        builder.OpenElement(106, "div");
        AddDatePicker(builder, 107, Model.ImerominiaTautotitas, value => Model.ImerominiaTautotitas = value, () => Model.ImerominiaTautotitas);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(108, "div");
        builder.AddAttribute(109, "class", "col-3");
        builder.AddMarkupContent(110, "<label>Eκδίδουσα Αρχη ΑΔΤ</label>");
        builder.OpenElement(111, "div");
        AddTextInput(builder, 112, "form-control", false, Model.EkdotisTautotitas, value => Model.EkdotisTautotitas = value);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Diorismos, Analipsi Kathikontwn
        builder.OpenElement(113, "div");
        builder.AddAttribute(114, "class", "form-group row");

        builder.OpenElement(115, "div");
        builder.AddAttribute(116, "class", "col-md-4");
        builder.OpenElement(117, "div");
        builder.AddAttribute(118, "class", "d-flex align-items-center");
        // The checkbox further down decides which date is marked: when it is ticked, the
        // appointment date gets the asterisk while it is empty; when it is unticked, the
        // assumption-of-duties date does. The two labels are never marked at the same time.
        AddRequiredLabel(builder, 119, "Ημ. Διορισμού", Model.YpologismosMeImerominiaDiorismou && !Model.ImerominiaDiorismou.HasValue);
        builder.AddMarkupContent(120, "<span id=\"imDiorismouToolTip\" class=\"text-info ml-1\"><i id=\"imDiorismouToolTip\" class=\"far fa-question-circle\"></i></span>");
        builder.OpenComponent<TelerikTooltip>(121);
        builder.AddAttribute(122, "TargetSelector", "#imDiorismouToolTip");
        // The help tooltip opens on click rather than on hover, above its target and 300px wide.
        builder.AddAttribute(123, "ShowOn", TooltipShowEvent.Click);
        builder.AddAttribute(124, "Width", "300px");
        builder.AddAttribute(125, "Position", TooltipPosition.Top);
        builder.AddAttribute(126, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltipBuilder =>
            tooltipBuilder.AddMarkupContent(0, "<p>\r\n\t\t\t\t\t\tΣτους μόνιμους αναφέρεται στην Ημ. Διορισμού στο <b>Δημόσιο</b> και όχι απαραίτητα στο συγκεκριμένο Φορέα. \r\n\t\t\t\t\t\tΣτους ορισμένου χρόνου είναι η έναρξη της σύμβασης.\r\n\t\t\t\t\t</p>")));
        builder.CloseComponent();
        builder.CloseElement();
        AddDatePicker(builder, 127, Model.ImerominiaDiorismou, value => Model.ImerominiaDiorismou = value, () => Model.ImerominiaDiorismou);
        AddValidationMessage(builder, 128, () => Model.ImerominiaDiorismou);
        builder.CloseElement();

        builder.OpenElement(129, "div");
        builder.AddAttribute(130, "class", "col-md-4");
        AddRequiredLabel(builder, 131, "Ημ. Αν/ψης Καθηκόντων", !Model.YpologismosMeImerominiaDiorismou && !Model.ImerominiaAnalipsisKathikontwn.HasValue);
        AddDatePicker(builder, 132, Model.ImerominiaAnalipsisKathikontwn, value => Model.ImerominiaAnalipsisKathikontwn = value, () => Model.ImerominiaAnalipsisKathikontwn);
        AddValidationMessage(builder, 133, () => Model.ImerominiaAnalipsisKathikontwn);
        builder.CloseElement();

        builder.OpenElement(134, "div");
        builder.AddAttribute(135, "class", "col-md-4 mt-3 d-flex flex-column");
        builder.OpenElement(136, "div");
        builder.AddAttribute(137, "class", "form-group");
        // Toggling this checkbox changes Model, and the next render moves the required asterisk
        // between the two date labels above.
        AddCheckBox(builder, 138, "YpologismosMeImerominiaDiorismou", Model.YpologismosMeImerominiaDiorismou, value => Model.YpologismosMeImerominiaDiorismou = value, () => Model.YpologismosMeImerominiaDiorismou);
        builder.AddMarkupContent(139, "<label class=\"mr-1\">Υπολογισμός με Ημ. Διορισμού</label>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Orkomosia, FEK Diorismou
        builder.OpenElement(140, "div");
        builder.AddAttribute(141, "class", "form-group row");

        builder.OpenElement(142, "div");
        builder.AddAttribute(143, "class", "col-md-4");
        builder.AddMarkupContent(144, "<label>Ημ. Ορκωμοσίας</label>");
        AddDatePicker(builder, 145, Model.ImerominiaOrkomosias, value => Model.ImerominiaOrkomosias = value, () => Model.ImerominiaOrkomosias);
        builder.CloseElement();

        builder.OpenElement(146, "div");
        builder.AddAttribute(147, "class", "col-md-4");
        builder.AddMarkupContent(148, "<label>Ημ. ΦΕΚ Διορισμού</label>");
        AddDatePicker(builder, 149, Model.ImerominiaFekDiorismou, value => Model.ImerominiaFekDiorismou = value, () => Model.ImerominiaFekDiorismou);
        builder.CloseElement();

        builder.OpenElement(150, "div");
        builder.AddAttribute(151, "class", "col-md-4");
        builder.AddMarkupContent(152, "<label>Αρ. ΦΕΚ Διορισμού</label>");
        AddTextInput(builder, 153, "form-control", false, Model.ArithmosFekDiorismou, value => Model.ArithmosFekDiorismou = value);
        builder.CloseElement();
        builder.CloseElement();

        // Monimopoiisi, Apoxorisi, Anapiria
        builder.OpenElement(154, "div");
        builder.AddAttribute(155, "class", "form-group row");

        builder.OpenElement(156, "div");
        builder.AddAttribute(157, "class", "col-md-3");
        builder.AddMarkupContent(158, "<label>Ημ. Μονιμοποίησης</label>");
        AddDatePicker(builder, 159, Model.ImerominiaMonimopoiisis, value => Model.ImerominiaMonimopoiisis = value, () => Model.ImerominiaMonimopoiisis);
        builder.CloseElement();

        builder.OpenElement(160, "div");
        builder.AddAttribute(161, "class", "col-md-3");
        builder.AddMarkupContent(162, "<label>Ημ. Αποχώρησης</label>");
        AddDatePicker(builder, 163, Model.ImerominiaApoxorisis, value => Model.ImerominiaApoxorisis = value, () => Model.ImerominiaApoxorisis);
        builder.CloseElement();

        builder.OpenElement(164, "div");
        builder.AddAttribute(165, "class", "col-md-3");
        builder.AddMarkupContent(166, "<label>Αιτιολογία Αποχώρησης</label>");
        builder.OpenElement(167, "div");
        AddComboBox(builder, 168, AitiologiesApoxorisis, Model.AitiologiaApoxorisisId, value => Model.AitiologiaApoxorisisId = value, () => Model.AitiologiaApoxorisisId);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(169, "div");
        builder.AddAttribute(170, "class", "col-md-3 d-flex align-items-end");
        // A stored percentage of 0 counts as no active disability, the same as null; the span
        // loses its bottom margin only when a percentage line will be shown.
        bool hasEnergiAnapiria = Model.PosostoEnergisAnapirias.HasValue && Model.PosostoEnergisAnapirias.Value != decimal.Zero;
        builder.OpenElement(171, "span");
        builder.AddAttribute(172, "class", hasEnergiAnapiria ? "" : "mb-1");
        builder.AddContent(173, "Έχει Αναπηρία: ");
        builder.AddContent(174, Model.HasAnapiria ? "Ναι" : "Όχι");
        builder.AddMarkupContent(175, "<br>");
        // Cast to MarkupString so the trailing line break renders as HTML. The date uses
        // ToShortDateString, so its format follows the current culture.
        builder.AddContent(176, (MarkupString)(Model.ImerominiaAnapiriasEos.HasValue
            ? "Ημερομηνία Λήξης: " + Model.ImerominiaAnapiriasEos.Value.ToShortDateString() + " <br />"
            : ""));
        // The percentage is stored as a whole number and divided by 100 for the P2 format: 67
        // becomes 0.67 and shows as "67.00 %." in the invariant culture, with the separators and
        // spacing following the current culture.
        builder.AddContent(177, hasEnergiAnapiria
            ? "Ποσοστό Ενεργής Αναπηρίας: " + string.Format("{0:P2}.", Model.PosostoEnergisAnapirias.Value / 100m)
            : "");
        builder.CloseElement();
        // The edit button appears only for a saved employee (Id > 0), because the list inside the
        // modal is keyed by Model.Id.
        if (Model.Id > 0)
        {
            builder.OpenElement(178, "button");
            builder.AddAttribute(179, "class", "btn btn-primary btn-sm mb-0 ml-2");
            builder.AddAttribute(180, "type", "button");
            builder.AddAttribute(181, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAnapiriaOpenHandler));
            builder.AddMarkupContent(182, "<i class=\"fas fa-edit\"></i>");
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        // Scholia
        builder.OpenElement(183, "div");
        builder.AddAttribute(184, "class", "form-group row mb-2");
        builder.OpenElement(185, "div");
        builder.AddAttribute(186, "class", "col-12");
        builder.AddMarkupContent(187, "<label>Σχόλια</label>");
        // The two branches render the same text area under different sequence numbers, bound to
        // different fields.
        if (HrApp != HrApp.Misthodosia)
            AddTextArea(builder, 188, "Σχόλια Προσωπικού", Model.Scholio, value => Model.Scholio = value);
        else
            AddTextArea(builder, 189, "Σχόλια Μισθοδοσίας", Model.ScholioMisthodosia, value => Model.ScholioMisthodosia = value);
        builder.CloseElement();
        builder.CloseElement();

        // Modal anapirion
        builder.OpenComponent<Modal>(190);
        builder.AddAttribute(191, "FixedWidth", "90%");
        builder.AddAttribute(192, "Title", "Αναπηρίες Εργαζομένου");
        builder.AddAttribute(193, "IsOpen", IsAnapiriaModalOpen);
        builder.AddAttribute(194, "ModalClosed", EventCallback.Factory.Create<bool>(this, OnAnapiriaModalClose));
        builder.AddAttribute(195, "ChildContent", (RenderFragment)(modalBuilder =>
        {
            modalBuilder.OpenComponent<AnapiriaErgazomenouList>(0);
            modalBuilder.AddAttribute(1, "ErgazomenosId", Model.Id);
            modalBuilder.AddAttribute(2, "OnSubsetLengthChanged", EventCallback.Factory.Create<int>(this, OnAnapiriaErgazomenouSubsetLengthChanged));
            modalBuilder.AddAttribute(3, "EnergiAnapiriaCalc", EventCallback.Factory.Create<ErgazomenosAnapiriaDto>(this, EnergiAnapiriaCalc));
            // Relays to the parent's callback; if the parent set none, InvokeAsync on a default
            // EventCallback does nothing.
            modalBuilder.AddAttribute(4, "OnEggrafaErgazomenouChanged", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this,
                async lst => await OnEggrafaErgazomenouChanged.InvokeAsync(lst)));
            // Passes the parent's Eggrafa list through to the disability list.
            modalBuilder.AddAttribute(5, "Eggrafa", Eggrafa);
            modalBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        // Modal paliou kodikou
        builder.OpenComponent<Modal>(196);
        builder.AddAttribute(197, "WindowSize", "sm");
        builder.AddAttribute(198, "Title", "Επεξεργασία Παλιού Κωδικού");
        builder.AddAttribute(199, "IsOpen", IsEditPaliosKodikosModalOpen);
        builder.AddAttribute(200, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsEditPaliosKodikosModalOpen = false));
        builder.AddAttribute(201, "ChildContent", (RenderFragment)(modalBuilder =>
        {
            modalBuilder.OpenElement(0, "div");
            modalBuilder.AddAttribute(1, "class", "form-group row");
            modalBuilder.OpenElement(2, "div");
            modalBuilder.AddAttribute(3, "class", "col-md-12");
            modalBuilder.AddMarkupContent(4, "<label>Παλιός Κωδικός</label>");
            // The old code is written into Model on each change event, so closing the modal keeps
            // the edit; there is no separate cancel.
            AddTextInput(modalBuilder, 5, "form-control", false, Model.PaliosKodikos, value => Model.PaliosKodikos = value);
            modalBuilder.CloseElement();
            modalBuilder.OpenElement(6, "div");
            modalBuilder.AddAttribute(7, "class", "col-md-12 d-flex align-items-center justify-content-center mt-2");
            modalBuilder.OpenElement(8, "button");
            modalBuilder.AddAttribute(9, "type", "button");
            modalBuilder.AddAttribute(10, "class", "btn btn-primary");
            modalBuilder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsEditPaliosKodikosModalOpen = false));
            modalBuilder.AddContent(12, "Κλείσιμο");
            modalBuilder.CloseElement();
            modalBuilder.CloseElement();
            modalBuilder.CloseElement();
        }));
        builder.CloseComponent();
    }

    private void AddTextInput(RenderTreeBuilder builder, int sequence, string cssClass, bool required, string value, Action<string> setter)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "type", "text");
        builder.AddAttribute(2, "class", cssClass);
        if (required)
            builder.AddAttribute(3, "required", true);
        builder.AddAttribute(4, "value", BindConverter.FormatValue(value));
        builder.AddAttribute(5, "onchange", EventCallback.Factory.CreateBinder(this, setter, value));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Same binding pattern as AddTextInput, applied to a textarea with a placeholder; edits reach
    /// the setter on change, not per keystroke.
    /// </summary>
    private void AddTextArea(RenderTreeBuilder builder, int sequence, string placeholder, string value, Action<string> setter)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "textarea");
        builder.AddAttribute(1, "style", "height:80%;");
        builder.AddAttribute(2, "type", "text");
        builder.AddAttribute(3, "class", "form-control");
        builder.AddAttribute(4, "placeholder", placeholder);
        builder.AddAttribute(5, "value", BindConverter.FormatValue(value));
        builder.AddAttribute(6, "onchange", EventCallback.Factory.CreateBinder(this, setter, value));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Filtering matches any part of an item's text, and the clear button sends null through the
    /// setter. ValueExpression gives the Telerik combo box the field identity it uses with the
    /// form's validation.
    /// </summary>
    private void AddComboBox(RenderTreeBuilder builder, int sequence, List<Pair<int, string>> data, int? value, Action<int?> setter, Expression<Func<int?>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(0);
        builder.AddAttribute(1, "Class", "w-100");
        builder.AddAttribute(2, "Data", data);
        builder.AddAttribute(3, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(4, "TextField", "Value");
        builder.AddAttribute(5, "ValueField", "Key");
        builder.AddAttribute(6, "Placeholder", "Επιλογή...");
        builder.AddAttribute(7, "Filterable", true);
        builder.AddAttribute(8, "ClearButton", true);
        builder.AddAttribute(9, "Value", value);
        builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<int?>(this, setter));
        builder.AddAttribute(11, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Max is added only when one is supplied; otherwise the Telerik date picker keeps its own
    /// default range.
    /// </summary>
    private void AddDatePicker(RenderTreeBuilder builder, int sequence, DateTime? value, Action<DateTime?> setter, Expression<Func<DateTime?>> valueExpression, DateTime? max = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(0);
        if (max.HasValue)
            builder.AddAttribute(1, "Max", max.Value);
        builder.AddAttribute(2, "Value", value);
        builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, setter));
        builder.AddAttribute(4, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Wraps a Telerik bool checkbox with the usual Value/ValueChanged/ValueExpression trio, so the
    /// setter runs on each toggle.
    /// </summary>
    private void AddCheckBox(RenderTreeBuilder builder, int sequence, string id, bool value, Action<bool> setter, Expression<Func<bool>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikCheckBox<bool>>(0);
        builder.AddAttribute(1, "Id", id);
        builder.AddAttribute(2, "Value", value);
        builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<bool>(this, setter));
        builder.AddAttribute(4, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The region lets callers place this message at any sequence number; the type parameter
    /// follows the bound property, for example int? for EidosTaftotitasId.
    /// </summary>
    private static void AddValidationMessage<TValue>(RenderTreeBuilder builder, int sequence, Expression<Func<TValue>> forExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<ValidationMessage<TValue>>(0);
        builder.AddAttribute(1, "For", forExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Callers compute isAsteriskVisible from Model's current values, so the asterisk is
    /// re-evaluated on every render rather than being fixed once.
    /// </summary>
    private static void AddRequiredLabel(RenderTreeBuilder builder, int sequence, string labelText, bool isAsteriskVisible)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<RequiredLabel>(0);
        builder.AddAttribute(1, "LabelText", labelText);
        builder.AddAttribute(2, "IsAsteriskVisible", isAsteriskVisible);
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
