/*
 * Renders the editable basic-details form of an OfeilethsDto as a hand-built Blazor render tree.
 * Optional deactivation notices come first, then an EditForm driven by the parent's EditContext
 * wraps two accordion cards of inputs and a button row. Every input writes straight back into
 * Model through a setter lambda, and edits to Eponymo, Onoma, Patronymo or Mitronymo also rebuild
 * Eponymia through OnCreateEponymia. Saving is handed to the parent through the OnSubmit callback,
 * and InModal only decides whether a close link is shown. The private helpers emit repeated input
 * markup from a base sequence number, so each call site leaves a gap large enough for the numbers
 * the helper consumes.
 */
using System;
using System.Linq.Expressions;
using FenraRo.Blazor.NorlaVex;
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.Core.Abstractions.UiElements;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.Shared.StaticValues;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Ofeileths.Extra;
[Microsoft.AspNetCore.Components.Layout(typeof(MainLayout))]
public class BasicInfo : ComponentBase
{
    /// <summary>
    /// Emits the deactivation notices outside the form, then hands everything else to EditForm.
    /// Sequence numbers 0 to 10 are fixed per source position so the renderer's diff can match
    /// frames between renders. Each conditional span keeps its own numbers whether or not the other
    /// one is shown.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Only a non-blank description produces the notice; null, empty or whitespace-only text
        // renders nothing.
        if (!string.IsNullOrWhiteSpace(Model.AitiologiaApenergopoihshsPerigrafi))
        {
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", "text-danger mr-2");
            builder.AddMarkupContent(2, "<strong>Απενεργοποίηση:</strong>");
            // AddContent encodes the description as text, unlike the label markup above, so markup
            // characters in the stored value are shown literally.
            builder.AddContent(3, Model.AitiologiaApenergopoihshsPerigrafi);
            builder.CloseElement();
        }
        if (Model.HmeromhniaApenergopoihshs.HasValue)
        {
            builder.OpenElement(4, "span");
            builder.AddAttribute(5, "class", "text-danger mr-2");
            builder.AddMarkupContent(6, "<strong>Ημ. Απενεργοποίησης:</strong>");
            // The pattern gives a two-digit day, a two-digit month and a four-digit year joined by
            // dashes. For example, day 5 of month 3 gives "05-03-" followed by the year.
            builder.AddContent(7, Model.HmeromhniaApenergopoihshs.Value.ToString("dd-MM-yyyy"));
            builder.CloseElement();
        }
        builder.OpenComponent<EditForm>(8);
        // EditForm takes either a Model or an EditContext. Passing the parent's EditContext keeps
        // the validation state in the context the parent created and shares with this component.
        builder.AddComponentParameter(9, "EditContext", EditContext);
        // The EditContext argument is ignored. BuildForm is converted to a RenderFragment and
        // rerun each time EditForm renders its child content, which also recomputes readOnly.
        builder.AddAttribute(10, "ChildContent", (RenderFragment<EditContext>)(context => BuildForm));
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the form body inside EditForm: a validator, an open accordion card with the main
    /// fields, a collapsed card with further fields, and the save and close buttons. Elements must
    /// stay strictly nested. The four closes after the KatigoriaId field end the row, body,
    /// collapse and card of the first section, and the five after GenikaSxolia also close the
    /// accordion wrapper. Any field added must keep these counts balanced.
    /// </summary>
    private void BuildForm(RenderTreeBuilder builder)
    {
        // Computed once per render and passed to every helper and to the save button as the
        // disabled flag. It is true only when GetFormState returns ReadOnly.
        bool readOnly = GetFormState() == OfeilethsFormStateEnum.ReadOnly;

        // Rendered inside EditForm with no parameters, so anything it needs must come from what
        // EditForm cascades to its content.
        builder.OpenComponent<FenraRo.Blazor.NorlaVex.Components.FluentValidator<OfeilethsDtoValidator>>(11);
        builder.CloseComponent();
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "accordion");
        builder.AddAttribute(15, "id", "collapsibleSection");

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "card accordion-item");
        builder.AddAttribute(18, "style", "border: 1px solid var(--bs-primary);");
        // The header button is disabled, so this section cannot be collapsed from its header and
        // stays open through the show class below.
        builder.AddMarkupContent(19, "<h2 class=\"accordion-header\" id=\"headingDeliveryAddress\"><button type=\"button\" class=\"accordion-button\" disabled=\"true\" style=\"align-items: baseline;\" data-bs-toggle=\"collapse\" data-bs-target=\"#basikastoixeia\" aria-expanded=\"true\" aria-controls=\"basikastoixeia\"><i class=\"fa fa-user mx-1\"></i> Βασικά Στοιχεία Οφειλέτη </button></h2>");
        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "id", "basikastoixeia");
        builder.AddAttribute(22, "class", "accordion-collapse collapse show");
        builder.AddAttribute(23, "data-bs-parent", "#collapsibleSection");
        builder.AddAttribute(24, "style");
        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "accordion-body");

        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "row ofeiletis-formrow gx-3");

        builder.OpenElement(29, "div");
        builder.AddAttribute(30, "class", "form-group col-12 col-md-4 ");
        builder.AddMarkupContent(31, "<label>Κωδικός*</label>");
        // AddTextInput consumes sequence numbers 32 to 38 and the validation message uses 40 to
        // 41, so the next element can start at 43 without clashing.
        AddTextInput(builder, 32, "Kodikos", "text", readOnly, Model.Kodikos, value => Model.Kodikos = value);
        AddValidationMessage(builder, 40, () => Model.Kodikos);
        builder.CloseElement();

        builder.OpenElement(43, "div");
        builder.AddAttribute(44, "class", "form-group col-12 col-md-4");
        builder.AddMarkupContent(45, "<label class=\"required\">Α.Φ.Μ.*</label>");
        builder.OpenElement(46, "div");
        builder.AddAttribute(47, "class", "input-group");
        // XoraAfmSelect and the AFM input share one input-group so they render side by side. The
        // select writes its value to Model.XoraAfm through IdChanged, separately from the AFM
        // text.
        builder.OpenComponent<XoraAfmSelect>(48);
        builder.AddComponentParameter(49, "Id", Model.XoraAfm);
        builder.AddComponentParameter(50, "IdChanged", EventCallback.Factory.Create<string>(this, value => Model.XoraAfm = value));
        builder.CloseComponent();
        AddTextInput(builder, 52, "AFM", "text", readOnly, Model.AFM, value => Model.AFM = value);
        builder.CloseElement();
        AddValidationMessage(builder, 60, () => Model.AFM);
        builder.CloseElement();

        builder.OpenElement(63, "div");
        builder.AddAttribute(64, "class", "form-group col-12 col-md-4");
        builder.AddMarkupContent(65, "<label>Φυσικό/Νομικό Πρόσωπο</label>");
        // The items are DropdownListItem<bool> but the value type is bool?, so clearing the combo
        // with the clear button stores null in IsFysikoProsopo rather than false.
        builder.OpenComponent<TelerikComboBox<DropdownListItem<bool>, bool?>>(66);
        builder.AddComponentParameter(67, "Id", "IsFusikoProsopo");
        builder.AddComponentParameter(68, "ShowClearButton", true);
        builder.AddComponentParameter(69, "Class", "w-100");
        builder.AddComponentParameter(70, "Data", DropDownStaticValues.IsFisikoProsopoOptions);
        builder.AddComponentParameter(71, "TextField", "Perigrafi");
        builder.AddComponentParameter(72, "ValueField", "Id");
        builder.AddComponentParameter(73, "Filterable", true);
        builder.AddComponentParameter(74, "FilterOperator", StringFilterOperator.Contains);
        // Telerik virtual scrolling uses PageSize together with the fixed ItemHeight to work out
        // which items are in view.
        builder.AddComponentParameter(75, "ScrollMode", DropDownScrollMode.Virtual);
        builder.AddComponentParameter(76, "PageSize", 20);
        builder.AddComponentParameter(77, "ItemHeight", 30m);
        builder.AddComponentParameter(78, "Value", Model.IsFysikoProsopo);
        builder.AddComponentParameter(79, "ValueChanged", EventCallback.Factory.Create<bool?>(this, value => Model.IsFysikoProsopo = value));
        // ValueExpression tells the component which model field it represents, which form
        // validation needs in order to locate that field.
        builder.AddComponentParameter(80, "ValueExpression", (Expression<Func<bool?>>)(() => Model.IsFysikoProsopo));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(82, "div");
        builder.AddAttribute(83, "class", "row ofeiletis-formrow gx-3");

        builder.OpenElement(84, "div");
        builder.AddAttribute(85, "class", "form-group col-12 col-md-3");
        builder.AddMarkupContent(86, "<label>Επώνυμο</label>");
        // Name parts go through AddNameInput rather than AddTextInput so that each change also
        // rebuilds Eponymia.
        AddNameInput(builder, 87, "Eponymo", readOnly, Model.Eponymo, value => Model.Eponymo = value);
        builder.CloseElement();

        builder.OpenElement(95, "div");
        builder.AddAttribute(96, "class", "form-group col-12 col-md-3");
        builder.AddMarkupContent(97, "<label>Όνομα</label>");
        AddNameInput(builder, 98, "Onoma", readOnly, Model.Onoma, value => Model.Onoma = value);
        builder.CloseElement();

        builder.OpenElement(106, "div");
        builder.AddAttribute(107, "class", "form-group col-12 col-md-3");
        builder.AddMarkupContent(108, "<label>Πατρώνυμο</label>");
        AddNameInput(builder, 109, "Patronymo", readOnly, Model.Patronymo, value => Model.Patronymo = value);
        builder.CloseElement();

        builder.OpenElement(117, "div");
        builder.AddAttribute(118, "class", "form-group col-12 col-md-3");
        builder.AddMarkupContent(119, "<label>Μητρώνυμο</label>");
        AddNameInput(builder, 120, "Mitronymo", readOnly, Model.Mitronymo, value => Model.Mitronymo = value);
        builder.CloseElement();

        builder.OpenElement(128, "div");
        builder.AddAttribute(129, "class", "form-group col-12 col-md-6");
        builder.AddMarkupContent(130, "<label>Επωνυμία*</label>");
        // Eponymia stays directly editable, but any later change to one of the four name parts
        // overwrites what was typed here.
        AddTextInput(builder, 131, "Eponymia", "text", readOnly, Model.Eponymia, value => Model.Eponymia = value);
        AddValidationMessage(builder, 139, () => Model.Eponymia);
        builder.CloseElement();

        builder.OpenElement(142, "div");
        builder.AddAttribute(143, "class", "form-group col-12 col-md-6");
        builder.AddMarkupContent(144, "<label>Διακριτικός Τίτλος</label>");
        AddTextInput(builder, 145, "DiakritikosTitlos", "text", readOnly, Model.DiakritikosTitlos, value => Model.DiakritikosTitlos = value);
        builder.CloseElement();

        builder.OpenElement(153, "div");
        builder.AddAttribute(154, "class", "form-group col-12 col-md-4");
        builder.AddMarkupContent(155, "<label>Τηλέφωνο</label>");
        AddTextInput(builder, 156, "Tilefono", "text", readOnly, Model.Tilefono, value => Model.Tilefono = value);
        builder.CloseElement();

        builder.OpenElement(164, "div");
        builder.AddAttribute(165, "class", "form-group col-12 col-md-4");
        builder.AddMarkupContent(166, "<label>Κινητό</label>");
        AddTextInput(builder, 167, "TilefonoKinito", "text", readOnly, Model.TilefonoKinito, value => Model.TilefonoKinito = value);
        builder.CloseElement();

        builder.OpenElement(175, "div");
        builder.AddAttribute(176, "class", "form-group col-12 col-md-4");
        builder.AddMarkupContent(177, "<label>Email</label>");
        AddTextInput(builder, 178, "Email", "email", readOnly, Model.Email, value => Model.Email = value);
        builder.CloseElement();

        builder.OpenElement(186, "div");
        builder.AddAttribute(187, "class", "form-group col-12 col-md-6");
        builder.AddMarkupContent(188, "<label>Οδός</label>");
        AddTextInput(builder, 189, "Odos", "text", readOnly, Model.Odos, value => Model.Odos = value);
        builder.CloseElement();

        builder.OpenElement(197, "div");
        builder.AddAttribute(198, "class", "form-group col-12 col-md-3");
        builder.AddMarkupContent(199, "<label>Αριθμός</label>");
        AddTextInput(builder, 200, "Arithmos", "text", readOnly, Model.Arithmos, value => Model.Arithmos = value);
        builder.CloseElement();

        builder.OpenElement(208, "div");
        builder.AddAttribute(209, "class", "form-group col-12 col-md-3");
        builder.AddMarkupContent(210, "<label>Τ.Κ.</label>");
        AddTextInput(builder, 211, "TaxidromikosKodikos", "text", readOnly, Model.TaxidromikosKodikos, value => Model.TaxidromikosKodikos = value);
        builder.CloseElement();

        builder.OpenElement(219, "div");
        builder.AddAttribute(220, "class", "form-group col-12 col-md-6");
        builder.AddMarkupContent(221, "<label>Δ.Δ.</label>");
        // This select receives readOnly as IsDisabled and binds only a description, storing it in
        // Model.Poli.
        builder.OpenComponent<DimotikaDiamerismataSelect>(222);
        builder.AddComponentParameter(223, "IsDisabled", readOnly);
        builder.AddComponentParameter(224, "Perigrafi", Model.Poli);
        builder.AddComponentParameter(225, "PerigrafiChanged", EventCallback.Factory.Create<string>(this, value => Model.Poli = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(227, "div");
        builder.AddAttribute(228, "class", "form-group col-12 col-md-3");
        builder.AddMarkupContent(229, "<label>Νομός</label>");
        AddTextInput(builder, 230, "Nomos", "text", readOnly, Model.Nomos, value => Model.Nomos = value);
        builder.CloseElement();

        // Empty col-md-3 spacer. The col-md-6 select plus the col-md-3 Nomos input plus this cell
        // add up to 12 columns, so the document fields start on a fresh line at medium widths.
        builder.AddMarkupContent(237, "<div class=\"form-group col-12 col-md-3\"></div>");

        builder.OpenElement(238, "div");
        builder.AddAttribute(239, "class", "form-group col-12 col-md-3");
        builder.AddMarkupContent(240, "<label>Είδος Αν/κού Εγγράφου</label>");
        // The id and the description come back through separate callbacks into two model fields.
        // The same pairing is used for the Doy, Katigoria and Epaggelma selects.
        builder.OpenComponent<AnagnoristikoEggrafoSelect>(241);
        builder.AddComponentParameter(242, "Id", Model.EidosAnagnoristikouEggrafouId);
        builder.AddComponentParameter(243, "IdChanged", EventCallback.Factory.Create<short?>(this, value => Model.EidosAnagnoristikouEggrafouId = value));
        builder.AddComponentParameter(244, "Perigrafi", Model.EidosAnagnoristikouEggrafouPerigrafi);
        builder.AddComponentParameter(245, "PerigrafiChanged", EventCallback.Factory.Create<string>(this, value => Model.EidosAnagnoristikouEggrafouPerigrafi = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(247, "div");
        builder.AddAttribute(248, "class", "form-group col-12 col-md-3");
        builder.AddMarkupContent(249, "<label>Αριθμός Αν/κού Εγγράφου</label>");
        AddTextInput(builder, 250, "ArithmosAnagnoristikouEggrafou", "text", readOnly, Model.ArithmosAnagnoristikouEggrafou, value => Model.ArithmosAnagnoristikouEggrafou = value);
        builder.CloseElement();

        builder.OpenElement(258, "div");
        builder.AddAttribute(259, "class", "form-group col-12 col-md-3");
        builder.AddMarkupContent(260, "<label class=\"mx-2\">Δ.Ο.Υ.*</label>");
        builder.OpenComponent<DoySelect>(261);
        builder.AddComponentParameter(262, "Id", Model.DoyId);
        builder.AddComponentParameter(263, "IdChanged", EventCallback.Factory.Create<int?>(this, value => Model.DoyId = value));
        builder.AddComponentParameter(264, "Perigrafi", Model.DoyPerigrafi);
        builder.AddComponentParameter(265, "PerigrafiChanged", EventCallback.Factory.Create<string>(this, value => Model.DoyPerigrafi = value));
        builder.CloseComponent();
        // The message is tied to DoyId, not to the description, so it shows whatever the
        // validation reports for the id field.
        AddValidationMessage(builder, 267, () => Model.DoyId);
        builder.CloseElement();

        builder.OpenElement(270, "div");
        builder.AddAttribute(271, "class", "form-group col-12 col-md-3");
        builder.AddMarkupContent(272, "<label>Κατηγορία</label>");
        builder.OpenComponent<KatigoriesOfeilethSelect>(273);
        builder.AddComponentParameter(274, "Id", Model.KatigoriaId);
        builder.AddComponentParameter(275, "IdChanged", EventCallback.Factory.Create<int?>(this, value => Model.KatigoriaId = value));
        builder.AddComponentParameter(276, "Perigrafi", Model.KatigoriaPerigrafi);
        builder.AddComponentParameter(277, "PerigrafiChanged", EventCallback.Factory.Create<string>(this, value => Model.KatigoriaPerigrafi = value));
        builder.CloseComponent();
        AddValidationMessage(builder, 279, () => Model.KatigoriaId);
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(282, "div");
        builder.AddAttribute(283, "class", "card accordion-item");
        builder.AddAttribute(284, "style", "border: 1px solid var(--bs-primary);");
        // Unlike the first card, this header button is enabled and starts collapsed, so these
        // fields are hidden until the user expands the section.
        builder.AddMarkupContent(285, "<h2 class=\"accordion-header\" id=\"headingDeliveryAddress\"><button type=\"button\" class=\"accordion-button collapsed\" style=\"align-items: baseline;\" data-bs-toggle=\"collapse\" data-bs-target=\"#loipastoixeia\" aria-expanded=\"false\" aria-controls=\"loipastoixeia\"><i class=\"fa fa-ellipsis mx-1\"></i> Λοιπά Στοιχεία </button></h2>");
        builder.OpenElement(286, "div");
        builder.AddAttribute(287, "id", "loipastoixeia");
        builder.AddAttribute(288, "class", "accordion-collapse collapse");
        builder.AddAttribute(289, "data-bs-parent", "#loipastoixeia");
        builder.AddAttribute(290, "style");
        builder.OpenElement(291, "div");
        builder.AddAttribute(292, "class", "accordion-body");
        builder.OpenElement(293, "div");
        builder.AddAttribute(294, "class", "row ofeiletis-formrow mt-2");

        builder.OpenElement(295, "div");
        builder.AddAttribute(296, "class", "form-group col-12");
        builder.AddMarkupContent(297, "<label>Διεύθυνση Ειδοποιητηρίου</label>");
        AddTextInput(builder, 298, "DiefthinsiEidopitiriou", "text", readOnly, Model.DiefthinsiEidopitiriou, value => Model.DiefthinsiEidopitiriou = value);
        builder.CloseElement();

        builder.OpenElement(306, "div");
        builder.AddAttribute(307, "class", "form-group col-10");
        builder.AddMarkupContent(308, "<label>Γενική Περιγραφή Περιοχής Ειδοποιητηρίου</label>");
        AddTextInput(builder, 309, "Perioxh", "text", readOnly, Model.Perioxh, value => Model.Perioxh = value);
        builder.CloseElement();

        builder.OpenElement(317, "div");
        builder.AddAttribute(318, "class", "form-group col-12 col-md-2");
        builder.AddMarkupContent(319, "<label>Ον/μο Συζύγου</label>");
        AddTextInput(builder, 320, "OnomateponymoSyzygou", "text", readOnly, Model.OnomateponymoSyzygou, value => Model.OnomateponymoSyzygou = value);
        builder.CloseElement();

        builder.OpenElement(328, "div");
        builder.AddAttribute(329, "class", "form-group col-12 col-md-2");
        builder.AddMarkupContent(330, "<label>Φαξ</label>");
        AddTextInput(builder, 331, "Fax", "text", readOnly, Model.Fax, value => Model.Fax = value);
        builder.CloseElement();

        builder.OpenElement(339, "div");
        builder.AddAttribute(340, "class", "form-group col-12 col-md-4");
        builder.AddMarkupContent(341, "<label>Δήμος Προέλευσης</label>");
        AddTextInput(builder, 342, "KalikratisOrganismos", "text", readOnly, Model.KalikratisOrganismos, value => Model.KalikratisOrganismos = value);
        builder.CloseElement();

        builder.OpenElement(350, "div");
        builder.AddAttribute(351, "class", "form-group col-12 col-md-2");
        builder.AddMarkupContent(352, "<label>Φορέας Γ.Κ.</label>");
        builder.OpenElement(353, "div");
        // The checkbox is typed bool?, so IsGenikiKivernisi keeps its nullable type and receives
        // whatever value the checkbox reports.
        builder.OpenComponent<TelerikCheckBox<bool?>>(354);
        builder.AddComponentParameter(355, "Class", "mb-1");
        builder.AddComponentParameter(356, "Id", "IsGenikiKivernisi");
        builder.AddComponentParameter(357, "Value", Model.IsGenikiKivernisi);
        builder.AddComponentParameter(358, "ValueChanged", EventCallback.Factory.Create<bool?>(this, value => Model.IsGenikiKivernisi = value));
        builder.AddComponentParameter(359, "ValueExpression", (Expression<Func<bool?>>)(() => Model.IsGenikiKivernisi));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(361, "div");
        builder.AddAttribute(362, "class", "form-group col-12 col-md-4");
        builder.AddMarkupContent(363, "<label>Επάγγελμα</label>");
        builder.OpenComponent<EpaggelmaSelect>(364);
        builder.AddComponentParameter(365, "Id", Model.EpaggelmaId);
        builder.AddComponentParameter(366, "IdChanged", EventCallback.Factory.Create<int?>(this, value => Model.EpaggelmaId = value));
        builder.AddComponentParameter(367, "Perigrafi", Model.EpaggelmaPerigrafi);
        builder.AddComponentParameter(368, "PerigrafiChanged", EventCallback.Factory.Create<string>(this, value => Model.EpaggelmaPerigrafi = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(370, "div");
        builder.AddAttribute(371, "class", "form-group col-12 col-md-6");
        builder.AddMarkupContent(372, "<label>Ειδικά Σχόλια</label>");
        // AddTextArea takes eight sequence numbers, 373 to 380, which leaves 381 free for the next
        // cell.
        AddTextArea(builder, 373, "EidikaSxolia", readOnly, Model.EidikaSxolia, value => Model.EidikaSxolia = value);
        builder.CloseElement();

        builder.OpenElement(381, "div");
        builder.AddAttribute(382, "class", "form-group col-12 col-md-6");
        builder.AddMarkupContent(383, "<label>Γενικά Σχόλια</label>");
        AddTextArea(builder, 384, "GenikaSxolia", readOnly, Model.GenikaSxolia, value => Model.GenikaSxolia = value);
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(392, "div");
        builder.AddAttribute(393, "class", "row");
        builder.OpenElement(394, "div");
        builder.AddAttribute(395, "class", "d-flex flex-wrap align-items-center my-2");
        builder.OpenElement(396, "button");
        builder.AddAttribute(397, "class", "btn btn-primary mb-0 mr-1");
        builder.AddAttribute(398, "type", "button");
        // With type=button the click does not submit the EditForm, so no form submit handling
        // runs. Saving depends entirely on the parent's OnSubmit handler.
        builder.AddAttribute(399, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnSubmit.InvokeAsync()));
        builder.AddAttribute(400, "disabled", readOnly);
        builder.AddMarkupContent(401, "<i class=\"fa-solid fa-floppy-disk fa-fw\"></i> Αποθήκευση");
        builder.CloseElement();
        // The link back to the list path is emitted only when InModal is false.
        if (!InModal)
        {
            builder.OpenElement(402, "a");
            builder.AddAttribute(403, "class", "btn btn-warning mx-1");
            builder.AddAttribute(404, "href", "/esoda/ofeiletes");
            builder.AddMarkupContent(405, "<i class=\"fa-solid fa-xmark fa-fw\"></i> Κλείσιμο");
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Edited in place: every input setter and OnCreateEponymia mutate this instance.
    /// BuildRenderTree reads it without a null check, so it must be set before the first render.
    /// </summary>
    [Parameter] public OfeilethsDto Model { get; set; }
    /// <summary>
    /// Only its sign matters here: zero or a negative value selects Add, and any positive value
    /// selects Edit.
    /// </summary>
    [Parameter] public long OfeilethsId { get; set; }
    [Parameter] public bool InModal { get; set; }
    /// <summary>
    /// Handed straight to EditForm. It needs to wrap the same Model instance so that validation
    /// messages refer to the fields being edited.
    /// </summary>
    [Parameter] public EditContext EditContext { get; set; }
    [Parameter] public EventCallback OnSubmit { get; set; }
    /// <summary>
    /// Derives the mode from OfeilethsId alone. For example, 0 gives Add and 42 gives Edit.
    /// </summary>
    private OfeilethsFormStateEnum GetFormState()
    {
        if (OfeilethsId <= 0)
            return OfeilethsFormStateEnum.Add;
        else
            return OfeilethsFormStateEnum.Edit;

    }
    /// <summary>
    /// Rebuilds Eponymia from Eponymo, Onoma, Patronymo and Mitronymo joined by single spaces,
    /// treating null or whitespace-only parts as empty. Example: Eponymo "A", Onoma "B" and the
    /// others empty gives "A B  ", Replace turns the trailing double space into one, and Trim
    /// yields "A B". When all four parts are empty, the joined string is three spaces, which counts
    /// as whitespace, so Eponymia becomes empty.
    /// </summary>
    private void OnCreateEponymia()
    {
        string fullName = "";
        string e = "";
        string o = "";
        string p = "";
        string m = "";
        if (!String.IsNullOrWhiteSpace(Model.Eponymo))
            e = Model.Eponymo;
        if (!String.IsNullOrWhiteSpace(Model.Onoma))
            o = Model.Onoma;
        if (!String.IsNullOrWhiteSpace(Model.Patronymo))
            p = Model.Patronymo;
        if (!String.IsNullOrWhiteSpace(Model.Mitronymo))
            m = Model.Mitronymo;
        fullName = e + " " + o + " " + p + " " + m;
        if (!String.IsNullOrWhiteSpace(fullName))
        {
            // Replace makes one left-to-right pass over non-overlapping pairs of spaces, and Trim
            // then removes leading and trailing spaces.
            Model.Eponymia = fullName.Replace("  "," ");
            Model.Eponymia = Model.Eponymia.Trim();
        }
        else
            Model.Eponymia = "";

    }
    [Parameter] public string ValidationErrors { get; set; } = "";

    private void AddTextInput(RenderTreeBuilder builder, int sequence, string name, string type, bool readOnly, string value, Action<string> setter)
    {
        builder.OpenElement(sequence, "input");
        builder.AddAttribute(sequence + 1, "name", name);
        builder.AddAttribute(sequence + 2, "class", "form-control");
        builder.AddAttribute(sequence + 3, "type", type);
        builder.AddAttribute(sequence + 4, "disabled", readOnly);
        builder.AddAttribute(sequence + 5, "value", BindConverter.FormatValue(value));
        // The binder gets the current value as its fallback and calls setter with the string from
        // the change event. The new value lands in Model and is shown on the next render.
        builder.AddAttribute(sequence + 6, "onchange", EventCallback.Factory.CreateBinder(this, setter, value));
        // Marks the onchange handler as updating value, so the renderer treats the browser's value
        // as already updated and keeps the attribute in sync when it diffs.
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
    }

    /// <summary>
    /// Uses the same sequence budget as AddTextInput, sequence to sequence+6, but with a
    /// hand-written change handler. The handler stores the raw event value through setter and then
    /// calls OnCreateEponymia, so each name edit recomputes Eponymia for the next render.
    /// </summary>
    private void AddNameInput(RenderTreeBuilder builder, int sequence, string name, bool readOnly, string value, Action<string> setter)
    {
        builder.OpenElement(sequence, "input");
        builder.AddAttribute(sequence + 1, "name", name);
        builder.AddAttribute(sequence + 2, "value", value);
        builder.AddAttribute(sequence + 3, "class", "form-control");
        builder.AddAttribute(sequence + 4, "type", "text");
        builder.AddAttribute(sequence + 5, "disabled", readOnly);
        builder.AddAttribute(sequence + 6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, args =>
        {
            setter(args.Value.ToString());
            // Runs after setter so that the recomputed Eponymia includes the value just typed.
            OnCreateEponymia();
        }));
        builder.CloseElement();
    }

    /// <summary>
    /// A bound textarea that uses sequence numbers sequence through sequence+7 and writes changes
    /// back through the setter.
    /// </summary>
    private void AddTextArea(RenderTreeBuilder builder, int sequence, string name, bool readOnly, string content, Action<string> setter)
    {
        builder.OpenElement(sequence, "textarea");
        builder.AddAttribute(sequence + 1, "name", name);
        builder.AddAttribute(sequence + 2, "class", "form-control");
        // The size is fixed at four rows by 50 columns for every text area this helper emits.
        builder.AddAttribute(sequence + 3, "rows", "4");
        builder.AddAttribute(sequence + 4, "cols", "50");
        builder.AddAttribute(sequence + 5, "disabled", readOnly);
        builder.AddAttribute(sequence + 6, "value", BindConverter.FormatValue(content));
        builder.AddAttribute(sequence + 7, "onchange", EventCallback.Factory.CreateBinder(this, setter, content));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
    }

    /// <summary>
    /// Adds a ValidationMessage for one model field using two sequence numbers. It relies on the
    /// EditContext cascaded by the surrounding EditForm, so it only works when rendered inside
    /// BuildForm.
    /// </summary>
    private static void AddValidationMessage<TValue>(RenderTreeBuilder builder, int sequence, Expression<Func<TValue>> field)
    {
        builder.OpenComponent<ValidationMessage<TValue>>(sequence);
        // For must be a direct member-access lambda such as () => Model.AFM, because
        // ValidationMessage turns it into a field identifier.
        builder.AddComponentParameter(sequence + 1, "For", field);
        builder.CloseComponent();
    }

    /// <summary>
    /// Explicit values start at 1. GetFormState returns Add or Edit, and BuildForm compares against
    /// ReadOnly to decide whether inputs are disabled.
    /// </summary>
    private enum OfeilethsFormStateEnum
    {
        ReadOnly = 1,
        Add = 2,
        Edit = 3
    }
}
