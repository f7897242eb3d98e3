/*
 * Edits one EidosMisthodosiasIstorikoDto record in a form that BuildRenderTree builds by hand. The
 * form has two month-granular date pickers, four lookup combo boxes and seven yes/no switches,
 * each bound directly to a Model property. OnInitializedAsync loads the four lookup lists from
 * PairsMisthodosiaHttpService to feed the combos. The pickers' OnChange handlers move the chosen
 * day to a month boundary. The save button creates or updates the record depending on its Id,
 * replaces Model with the returned record and notifies the parent through OnSubsetChanged.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.Extensions;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.EidosMisthodosias;

[Layout(typeof(FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
public class EidosMisthodosiasIstorikoDetail : ComponentBase
{
    #region Parameters
    /// <summary>
    /// The record being edited. BuildRenderTree reads it on every render, so it must be set before
    /// the first render, and OnSaveIstorikoClicked overwrites it with the record the service
    /// returns.
    /// </summary>
    [Parameter]
    public EidosMisthodosiasIstorikoDto Model { get; set; } = default!;

    /// <summary>
    /// Invoked only after Create or Update has returned, so a save call that throws never reaches
    /// the parent.
    /// </summary>
    [Parameter]
    public EventCallback OnSubsetChanged { get; set; } 
    #endregion
    #region Injection
    [Inject]
    public EidosMisthodosiasIstorikoHttpService EidosMisthodosiasIstorikoHttpService { get; set; } = default!;

    [Inject]
    public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; } = default!; 
    #endregion

    #region Properties
    /// <summary>
    /// Key/text lookup pairs, one list per combo box. Each stays null until OnInitializedAsync
    /// assigns it.
    /// </summary>
    public List<Pair<int, string>> KatigoriesForou { get; set; } = null!;
    public List<Pair<int, string>> EapTypoiApodoxon { get; set; } = null!;
    public List<Pair<int, string>> IkaTypoiApodoxon { get; set; } = null!;
    public List<Pair<int, string>> FmyTypoiApodoxon { get; set; } = null!;
    #endregion
    #region Methods
    protected override async Task OnInitializedAsync()
    {
        // The four requests run one after another, not in parallel. Blazor renders once when the
        // first await yields and again when the method completes, so a list not yet loaded is
        // still null at that first render.
        KatigoriesForou = await PairsMisthodosiaHttpService.GetKatigoriesForou();
        EapTypoiApodoxon = await PairsMisthodosiaHttpService.GetEapTypousApodoxonAsync();
        IkaTypoiApodoxon = await PairsMisthodosiaHttpService.GetIkaTypousApodoxwnAsync();
        FmyTypoiApodoxon = await PairsMisthodosiaHttpService.GetFmyTypousApodoxonAsync();
    }
    public async Task OnSaveIstorikoClicked()
    {
        // Id decides the endpoint: any positive Id updates an existing record, while 0 or a
        // negative Id creates a new one.
        if (Model.Id > 0)
        {
            // Replacing Model with the returned DTO picks up server-assigned values. After a
            // create, the new positive Id makes the next click an update and switches the button
            // text.
            Model = await EidosMisthodosiasIstorikoHttpService.Update(Model);
        }
        else
        {
            Model = await EidosMisthodosiasIstorikoHttpService.Create(Model);
        }
        await OnSubsetChanged.InvokeAsync();
        // Re-renders so the form shows the record the service returned rather than the one that
        // was sent.
        StateHasChanged();
    }


    /// <summary>
    /// Runs from the start picker's OnChange and rewrites the value that ValueChanged stored with
    /// the result of FirstDayOfMonth.
    /// </summary>
    public void OnApoChanged()
    {
        Model.ImerominiaApo = Model.ImerominiaApo.FirstDayOfMonth();
        StateHasChanged();

    }
    public void OnEosChanged()
    {
        // The end date is optional. When it is cleared it stays null and is not normalised, and
        // the label then shows no date.
        if(Model.ImerominiaEos.HasValue)
        {
            Model.ImerominiaEos = Model.ImerominiaEos.Value.LastDayOfMonth();
        }
        StateHasChanged();
    } 
    #endregion

    #region Rendering
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card-body");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-12 row mb-3");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "col-md-4");
        builder.OpenElement(6, "label");
        builder.AddContent(7, "Ημ. Από (");
        // The picker displays only "MMM yyyy", so this label is where the exact stored day becomes
        // visible, for example after OnApoChanged has adjusted it.
        builder.AddContent(8, Model.ImerominiaApo.ToString("dd/MM/yyyy"));
        builder.AddContent(9, ")");
        builder.CloseElement();
        builder.OpenComponent<TelerikDatePicker<DateTime>>(10);
        builder.AddAttribute(11, "Class", "form-control");
        builder.AddAttribute(12, "BottomView", CalendarView.Year);
        builder.AddAttribute(13, "Format", "MMM yyyy");
        // OnChange carries an object argument that is ignored. The handlers read the value
        // ValueChanged already wrote to Model.
        builder.AddAttribute(14, "OnChange", EventCallback.Factory.Create<object>(this, OnApoChanged));
        // A non-empty KodikosTaldevel locks the field; the same test gates the other date, the
        // three earnings combos and every switch, so one check decides whether the whole record is
        // read-only.
        builder.AddAttribute(15, "Enabled", string.IsNullOrEmpty(Model.KodikosTaldevel));
        builder.AddAttribute(16, "Value", Model.ImerominiaApo);
        // Writes the picked value straight into Model, without any month adjustment. The
        // adjustment happens later in OnApoChanged.
        builder.AddAttribute(17, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => { Model.ImerominiaApo = value; }));
        builder.AddAttribute(18, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.ImerominiaApo));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "col-md-4");
        builder.OpenElement(21, "label");
        builder.AddContent(22, "Ημ. Έως ");
        // Prints the parenthesised day only when an end date exists, so a null end date leaves
        // just the "Ημ. Έως " text.
        builder.AddContent(23, Model.ImerominiaEos.HasValue ? "(" + Model.ImerominiaEos.Value.ToString("dd/MM/yyyy") + ")" : "");
        builder.CloseElement();
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(24);
        builder.AddAttribute(25, "Class", "form-control");
        builder.AddAttribute(26, "BottomView", CalendarView.Year);
        builder.AddAttribute(27, "Format", "MMM yyyy");
        builder.AddAttribute(28, "OnChange", EventCallback.Factory.Create<object>(this, OnEosChanged));
        builder.AddAttribute(29, "Enabled", string.IsNullOrEmpty(Model.KodikosTaldevel));
        builder.AddAttribute(30, "Value", Model.ImerominiaEos);
        builder.AddAttribute(31, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => { Model.ImerominiaEos = value; }));
        builder.AddAttribute(32, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.ImerominiaEos));
        builder.CloseComponent();
        builder.CloseElement();

        // The tax category is the only combo passed false for both flags: it has no clear button
        // and no Enabled attribute.
        AddComboBoxField(builder, 33, "Κατηγορία Φόρου", KatigoriesForou, false, false,
            Model.ForosKatigoriaId, value => Model.ForosKatigoriaId = value, () => Model.ForosKatigoriaId);
        AddComboBoxField(builder, 34, "Τύπος Αποδοχών ΕΑΠ", EapTypoiApodoxon, true, true,
            Model.EapTyposApodoxonId, value => Model.EapTyposApodoxonId = value, () => Model.EapTyposApodoxonId);
        AddComboBoxField(builder, 35, "Τύπος Αποδοχών ΙΚΑ (ΑΠΔ)", IkaTypoiApodoxon, true, true,
            Model.IkaTyposApodochonId, value => Model.IkaTyposApodochonId = value, () => Model.IkaTyposApodochonId);
        AddComboBoxField(builder, 36, "Τύπος Αποδοχών ΦΜΥ", FmyTypoiApodoxon, true, true,
            Model.FmyTyposApodoxonId, value => Model.FmyTyposApodoxonId = value, () => Model.FmyTyposApodoxonId);
        // Closes the row opened at sequence 2, which holds both dates and all four combos.
        builder.CloseElement();

        builder.OpenElement(37, "div");
        builder.AddAttribute(38, "class", "row col-12 form-group mb-2");
        AddSwitchField(builder, 39, "Ένας Υπολογισμός ανα Μήνα",
            Model.EnasYpologismosAnaMina, value => Model.EnasYpologismosAnaMina = value, () => Model.EnasYpologismosAnaMina);
        AddSwitchField(builder, 40, "Υπολογισμός μόνο ανα Μήνα",
            Model.YpologismosMonoAnaMina, value => Model.YpologismosMonoAnaMina = value, () => Model.YpologismosMonoAnaMina);
        builder.CloseElement();

        builder.OpenElement(41, "div");
        builder.AddAttribute(42, "class", "row col-12 form-group mb-2");
        AddSwitchField(builder, 43, "Έχει Ημέρες Ασφάλισης",
            Model.EcheiImeresAsfalisis, value => Model.EcheiImeresAsfalisis = value, () => Model.EcheiImeresAsfalisis);
        AddSwitchField(builder, 44, "Έχει Απεργία",
            Model.EcheiApergia, value => Model.EcheiApergia = value, () => Model.EcheiApergia);
        AddSwitchField(builder, 45, "Έχει Απουσία",
            Model.EcheiApousia, value => Model.EcheiApousia = value, () => Model.EcheiApousia);
        builder.CloseElement();

        builder.OpenElement(46, "div");
        builder.AddAttribute(47, "class", "row col-12 form-group mb-2");
        AddSwitchField(builder, 48, "Έχει Αποδοχές Ασθένειας",
            Model.EcheiApodochesAstheneias, value => Model.EcheiApodochesAstheneias = value, () => Model.EcheiApodochesAstheneias);
        AddSwitchField(builder, 49, "Είναι Αποδοχές Ασθένειας",
            Model.EinaiApodochesAstheneias, value => Model.EinaiApodochesAstheneias = value, () => Model.EinaiApodochesAstheneias);
        builder.CloseElement();

        // Closes the outer card-body div, so the save button below sits outside it.
        builder.CloseElement();

        builder.OpenElement(50, "div");
        builder.AddAttribute(51, "class", "d-flex flex-wrap align-items-center justify-content-center mt-2");
        builder.OpenComponent<EgButton>(52);
        builder.AddAttribute(53, "OnClickButton", EventCallback.Factory.Create(this, OnSaveIstorikoClicked));
        // Uses the same Id > 0 test as OnSaveIstorikoClicked, so the button text always matches
        // the call the click will make.
        builder.AddAttribute(54, "ButtonText", Model.Id > 0 ? "Αποθήκευση" : "Δημιουργία");
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Renders one labelled, filterable combo whose Value, ValueChanged and ValueExpression come
    /// from the caller. TValue is the type of the bound Model property, so the combo writes that
    /// type back through setValue.
    /// </summary>
    private void AddComboBoxField<TValue>(RenderTreeBuilder builder, int sequence, string label, List<Pair<int, string>> data,
        bool clearButton, bool lockable, TValue value, Action<TValue> setValue, Expression<Func<TValue>> valueExpression)
    {
        // Wrapping each field in a region gives its inner sequence numbers their own scope. That
        // lets every call reuse 0–16 without the diff confusing the four combos; the caller's
        // sequence argument still has to differ per call site.
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-md-4");
        builder.OpenElement(2, "label");
        builder.AddContent(3, label);
        builder.CloseElement();
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, TValue>>(4);
        builder.AddAttribute(5, "Class", "w-100");
        builder.AddAttribute(6, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(7, "Data", data);
        // Maps the combo onto the Pair fields: Key is the stored value and Value is the displayed
        // text.
        builder.AddAttribute(8, "ValueField", "Key");
        builder.AddAttribute(9, "TextField", "Value");
        builder.AddAttribute(10, "Placeholder", "Επιλογή...");
        // The clear button lets the user empty the field, which needs a TValue that can hold no
        // value.
        builder.AddAttribute(11, "ClearButton", clearButton);
        builder.AddAttribute(12, "Filterable", true);
        if (lockable)
        {
            // Only lockable fields get an Enabled attribute; the tax-category combo omits it, so
            // it stays editable even when KodikosTaldevel is set. Skipping sequence 13 is allowed
            // because sequence numbers only need to be fixed per source position, not contiguous.
            builder.AddAttribute(13, "Enabled", string.IsNullOrEmpty(Model.KodikosTaldevel));
        }
        builder.AddAttribute(14, "Value", value);
        // The caller's setter becomes the ValueChanged callback, so each selection is written
        // straight into the matching Model property.
        builder.AddAttribute(15, "ValueChanged", EventCallback.Factory.Create<TValue>(this, setValue));
        builder.AddAttribute(16, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders one labelled ΝΑΙ/ΟΧΙ switch, always locked by the same KodikosTaldevel rule as the
    /// dates.
    /// </summary>
    private void AddSwitchField(RenderTreeBuilder builder, int sequence, string label,
        bool value, Action<bool> setValue, Expression<Func<bool>> valueExpression)
    {
        // Same region scoping as in AddComboBoxField, so the seven switches can share inner
        // sequence numbers 0–11.
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-md-4 form-group");
        builder.OpenElement(2, "label");
        builder.AddContent(3, label);
        builder.CloseElement();
        builder.OpenComponent<TelerikSwitch<bool>>(4);
        builder.AddAttribute(5, "Class", "float-right");
        builder.AddAttribute(6, "OnLabel", "ΝΑΙ");
        builder.AddAttribute(7, "OffLabel", "ΟΧΙ");
        builder.AddAttribute(8, "Enabled", string.IsNullOrEmpty(Model.KodikosTaldevel));
        builder.AddAttribute(9, "Value", value);
        builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<bool>(this, setValue));
        builder.AddAttribute(11, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }
    #endregion
}
