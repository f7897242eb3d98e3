/*
 * Shows a modal window for editing one income line item and keeps its amounts consistent as the
 * user types. On startup it loads the account-code list, from a local store or over HTTP, and then
 * the product list. Choosing a product copies its defaults into the line, then sets the account
 * code and reruns the price chain. Each numeric field routes its change into one of the
 * calculation methods. Those methods call each other in a fixed chain: quantity × unit price, then
 * discount, then net amount, then VAT and total. All of them write directly into SelectedItem,
 * which the parent supplies.
 */
using FenraRo.Finance.Core.Abstractions.Proionta;
using FenraRo.Finance.Core.Abstractions.Proypologismos;
using FenraRo.Finance.Core.Abstractions.Proypologismos.KAEsodon;
using FenraRo.Finance.Core.Abstractions.Triplotipa;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.ParastatikaEsodwn;

[Layout(typeof(MainLayout))]
public class ParastatikoEggrafesEdit : ComponentBase
{
    /// <summary>
    /// The line being edited. It is mutated in place by every handler below, and the window content
    /// dereferences it without a null check, so it must be set before the window renders.
    /// </summary>
    [Parameter]
    public TriplotipoEggrafiDto SelectedItem { get; set; }

    [Parameter]
    public bool Visible { get; set; }
    [Parameter]
    public bool IsNewEggrafi { get; set; }
    [Parameter]
    public EventCallback CancelEditEggrafi { get; set; }
    [Parameter]
    public EventCallback AddEggrafiToModel { get; set; }

    /// <summary>
    /// Account-code entries used to resolve an id into its code and description. It is filled in
    /// OnInitializedAsync and can be replaced by the KaCollected callback of the account-code
    /// selector.
    /// </summary>
    private ICollection<KaStorageModel> KaCollection { get; set; } = new List<KaStorageModel>();

    /// <summary>
    /// Products offered in the code combo box, and the source that OnProionChanged searches by id.
    /// </summary>
    public List<ProionDto> Proionta;

    [Inject]
    private KaEsodonDataService KaEsodonDataService { get; set; }
    [Inject]
    private KaEsodonHttpService KaEsodonHttpService { get; set; }
    [Inject]
    private ProiontaHttpService ProiontaHttpService { get; set; }

    /// <summary>
    /// Set to true for the duration of the startup loading in OnInitializedAsync.
    /// </summary>
    private bool IsLoading { get; set; }

    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;

        // Tries the local data service first; the HTTP service is only called when it returns no
        // entries, and the mapped result is then stored back for later use.
        KaCollection = await KaEsodonDataService.GetAsync();
        if (KaCollection.Count <= 0)
        {
            List<KAEsodonResponceEntry> data = await KaEsodonHttpService.GetAll();

            KaCollection =
                [
                    .. data.Select(x => new KaStorageModel
                    {
                        KaId = x.ID,
                        Ka = x.KA,
                        Perigrafi = x.AnalitikiPerigrafi
                    })
                ];

            await KaEsodonDataService.SetAsync(KaCollection);
        }

        // Products are always fetched over HTTP, even when the account codes came from the local
        // store.
        Proionta = await ProiontaHttpService.GetAllEsodon();
        IsLoading = false;

        StateHasChanged();
    }
    /// <summary>
    /// The combo box reports its value as an object, so the id is recovered by parsing its string
    /// form. A null value, such as when the clear button is used, or an unparsable value leaves the
    /// line unchanged.
    /// </summary>
    private void OnProionChanged(object proionObj)
    {
        if (proionObj == null)
            return;

        if (int.TryParse(proionObj.ToString(), out var proionId))
        {
            SelectedItem.ProionId = proionId;
            // If no loaded product has this id, ProionId still changes but none of the defaults
            // below are copied.
            SelectedItem.Proion = Proionta.FirstOrDefault(x => x.Id == proionId);
            if (SelectedItem.Proion != null)
            {
                SelectedItem.Perigrafi = SelectedItem.Proion.Perigrafi;
                SelectedItem.Axia = SelectedItem.Proion.TimiMonadas;
                SelectedItem.KaEsodonId = SelectedItem.Proion.KaEsodonId ?? 0;
                SelectedItem.PosostoFpa = SelectedItem.Proion.PosostoFpa;
                // Quantity is reset to 1 on every product selection, so a quantity typed earlier
                // is discarded.
                SelectedItem.Posotita = 1;
                SelectedItem.Kodikos = SelectedItem.Proion.Kodikos;
                SelectedItem.MM = SelectedItem.Proion.MonadaMetrisis;

                // Runs after Perigrafi has been set from the product, so the account code's
                // description does not replace it. OnPosotitaChanged then recomputes all amounts
                // from the product's unit price.
                OnKaIdChanged(SelectedItem.KaEsodonId, SelectedItem);
                OnPosotitaChanged(SelectedItem.Posotita, SelectedItem);
            }
        }
    }

    /// <summary>
    /// Stores the chosen account-code id and, for a positive id, copies the matching code onto the
    /// line. An id of 0 (no code) only stores the id.
    /// </summary>
    private void OnKaIdChanged(long kaId, TriplotipoEggrafiDto item)
    {
        item.KaEsodonId = kaId;
        if (kaId > 0)
        {
            // Single throws when the id is absent from KaCollection or appears in it more than
            // once.
            var ka = KaCollection.Single(x => x.KaId == kaId);
            item.KA = ka.Ka;
            // The account code's description only fills an empty description and never overwrites
            // text already present.
            if (string.IsNullOrEmpty(item.Perigrafi))
                item.Perigrafi = ka.Perigrafi;
        }

        StateHasChanged();
    }

    private void OnPosotitaChanged(decimal posotita, TriplotipoEggrafiDto item)
    {
        item.Posotita = posotita;
        // The ?? applies to the product Posotita * Axia, so a missing unit price gives 0. Example:
        // 3 × 12.345 = 37.035, which rounds away from zero to 37.04.
        item.AxiaProEkptosis = Math.Round(item.Posotita * item.Axia ?? 0, 2, MidpointRounding.AwayFromZero);

        CalculateEkptosiByPerc(item.EkptosiEpiTisEkato, item);
    }

    /// <summary>
    /// Derives the discount amount from a percentage, for example 10% of 37.04 = 3.704, which
    /// rounds to 3.70, giving a net of 33.34. It then passes the net on so VAT and the total
    /// follow.
    /// </summary>
    private void CalculateEkptosiByPerc(decimal ekptosiEpiTisEkato, TriplotipoEggrafiDto item)
    {
        item.EkptosiEpiTisEkato = ekptosiEpiTisEkato;
        item.EkptosiPoso = Math.Round(((item.AxiaProEkptosis * ekptosiEpiTisEkato) / 100), 2, MidpointRounding.AwayFromZero);
        item.Poso = item.AxiaProEkptosis - item.EkptosiPoso;
        OnPosaChanged(item.Poso, item, "Poso");
    }
    /// <summary>
    /// Inverse of CalculateEkptosiByPerc: it derives the percentage from a typed discount amount,
    /// for example 5 off 40 gives 12.50%. A zero pre-discount value gives 0% instead of dividing by
    /// zero.
    /// </summary>
    private void CalculateEkptosiByValue(decimal ekptosiPoso, TriplotipoEggrafiDto item)
    {
        item.EkptosiPoso = ekptosiPoso;
        item.EkptosiEpiTisEkato = item.AxiaProEkptosis != 0
            ? Math.Round((ekptosiPoso / item.AxiaProEkptosis) * 100, 2, MidpointRounding.AwayFromZero)
            : 0;
        item.Poso = item.AxiaProEkptosis - item.EkptosiPoso;
        OnPosaChanged(item.Poso, item, "Poso");
    }

    /// <summary>
    /// Recomputes dependent amounts after the field named by type changes. An unrecognised name
    /// changes nothing but still re-renders.
    /// </summary>
    private void OnPosaChanged(decimal newValue, TriplotipoEggrafiDto item, string type)
    {
        if (item == null)
            return;

        switch (type)
        {
            case "PosostoFpa":
                item.PosostoFpa = newValue;
                // VAT is not rounded here: a net of 33.34 at 24% gives 8.0016 and a total of
                // 41.3416.
                item.PosoFpa = (item.Poso * item.PosostoFpa) / 100;
                item.SinolikoPoso = item.Poso + item.PosoFpa;
                break;
            case "Poso":
                item.Poso = newValue;
                item.PosoFpa = (item.Poso * item.PosostoFpa) / 100;
                item.SinolikoPoso = item.Poso + item.PosoFpa;
                break;
            case "PosoFpa":
                item.PosoFpa = newValue;
                // The rate is back-derived only for a positive net, otherwise it becomes 0. For
                // example, 24 on 100 gives 24%.
                item.PosostoFpa = item.Poso > 0 ? ((item.PosoFpa / item.Poso) * 100) : 0;
                item.SinolikoPoso = item.Poso + item.PosoFpa;
                break;
            case "SinolikoPoso":
                item.SinolikoPoso = newValue;
                // Backs the net out of a gross total at the current rate, for example 124 at 24%
                // gives a net of 100 and VAT of 24. The discount and pre-discount fields are not
                // touched in this case.
                item.Poso = newValue / (1 + (item.PosostoFpa / 100));
                item.PosoFpa = item.SinolikoPoso - item.Poso;
                break;
            case "Axia":
                item.Axia = newValue;
                // A new unit price reruns the whole chain from the quantity onward.
                OnPosotitaChanged(item.Posotita, item);
                break;
            case "AxiaProEkptosis":
                item.AxiaProEkptosis = newValue;
                // The unit price is back-derived to 4 decimals, for example 100 / 3 = 33.3333;
                // with zero quantity it keeps its old value.
                if (item.Posotita != 0)
                    item.Axia = Math.Round(newValue / item.Posotita, 4, MidpointRounding.AwayFromZero);
                CalculateEkptosiByPerc(item.EkptosiEpiTisEkato, item);
                break;
            default:
                break;
        }

        StateHasChanged();
    }

    /// <summary>
    /// Wraps the form in a modal, draggable window whose visibility is controlled only by the
    /// Visible parameter. The title reads as adding or editing depending on IsNewEggrafi.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikWindow>(0);
        builder.AddAttribute(1, "Modal", true);
        builder.AddAttribute(2, "Visible", Visible);
        builder.AddAttribute(3, "Draggable", true);
        builder.AddAttribute(4, "MinWidth", "800px");
        builder.AddAttribute(5, "WindowTitle", (RenderFragment)(title =>
        {
            title.OpenElement(0, "strong");
            title.AddContent(1, IsNewEggrafi ? "Προσθήκη" : "Επεξεργασία");
            title.AddContent(2, " εγγραφής");
            title.CloseElement();
        }));
        builder.AddAttribute(6, "WindowContent", (RenderFragment)RenderWindowContent);
        builder.CloseComponent();
    }

    private void RenderWindowContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row g-1 mb-2");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "form-group col-md-6 col-sm-12");
        builder.AddMarkupContent(4, "<label>Κ.Α.</label>");
        // Editing the account code is allowed only while no product is linked, because a product
        // dictates its own code.
        builder.OpenComponent<KaEsodonSelect>(5);
        builder.AddAttribute(6, "Id", SelectedItem.KaEsodonId);
        builder.AddAttribute(7, "IdChanged", EventCallback.Factory.Create<long>(this, kaid => OnKaIdChanged(kaid, SelectedItem)));
        builder.AddAttribute(8, "KaCollected", EventCallback.Factory.Create<ICollection<KaStorageModel>>(this, ka => { KaCollection = ka; }));
        builder.AddAttribute(9, "AllowEdit", SelectedItem.Proion == null);
        builder.AddAttribute(10, "Position", "");
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "form-group col-md-6 col-sm-12");
        builder.AddMarkupContent(13, "<label>Κωδικός</label>");
        // Value is bound one way; changes reach the line only through OnChange and
        // OnProionChanged. Virtual scrolling loads 20 items at a time at a 30px row height, and
        // filtering matches any part of the combined code-and-description text.
        builder.OpenComponent<TelerikComboBox<ProionDto, int?>>(14);
        builder.AddAttribute(15, "Id", "ProionId");
        builder.AddAttribute(16, "Value", SelectedItem.ProionId);
        builder.AddAttribute(17, "OnChange", EventCallback.Factory.Create<object>(this, t => OnProionChanged(t)));
        builder.AddAttribute(18, "ValueExpression", (Expression<Func<int?>>)(() => SelectedItem.ProionId));
        builder.AddAttribute(19, "ClearButton", true);
        builder.AddAttribute(20, "Class", "w-100");
        builder.AddAttribute(21, "Data", Proionta);
        builder.AddAttribute(22, "TextField", "KodikosPerigrafiCombined");
        builder.AddAttribute(23, "ValueField", "Id");
        builder.AddAttribute(24, "Filterable", true);
        builder.AddAttribute(25, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(26, "ScrollMode", DropDownScrollMode.Virtual);
        builder.AddAttribute(27, "PageSize", 20);
        builder.AddAttribute(28, "ItemHeight", 30m);
        builder.CloseComponent();
        builder.CloseElement();

        AddTextField(builder, 29, "Περιγραφή", "form-group col-md-12 col-sm-12",
            SelectedItem.Perigrafi, value => SelectedItem.Perigrafi = value, () => SelectedItem.Perigrafi);
        AddTextField(builder, 30, "ΜΜ", "form-group col-md-2 col-sm-12",
            SelectedItem.MM, value => SelectedItem.MM = value, () => SelectedItem.MM);

        AddNumericField(builder, 31, "Τιμή Μονάδας", "form-group col-md-2 col-sm-12",
            SelectedItem.Axia, () => SelectedItem.Axia,
            val => { if (val == null) { SelectedItem.Axia = null; OnPosotitaChanged(SelectedItem.Posotita, SelectedItem); } else OnPosaChanged((decimal)val, SelectedItem, "Axia"); }, 2, "C");
        // The handlers in this and the following fields cast the value straight to decimal and do
        // not handle a cleared field.
        AddNumericField(builder, 32, "Ποσότητα", "form-group col-md-2 col-sm-12",
            SelectedItem.Posotita, () => SelectedItem.Posotita,
            val => OnPosotitaChanged((decimal)val, SelectedItem), 4);
        AddNumericField(builder, 33, "Αξια πρό εκπτ.", "form-group col-md-2 col-sm-12",
            SelectedItem.AxiaProEkptosis, () => SelectedItem.AxiaProEkptosis,
            val => OnPosaChanged((decimal)val, SelectedItem, "AxiaProEkptosis"), 2, "C");
        AddNumericField(builder, 34, "Εκπτωση %", "form-group col-md-2 col-sm-12",
            SelectedItem.EkptosiEpiTisEkato, () => SelectedItem.EkptosiEpiTisEkato,
            val => CalculateEkptosiByPerc((decimal)val, SelectedItem), 2);
        AddNumericField(builder, 35, "Εκπτωση", "form-group col-md-2 col-sm-12",
            SelectedItem.EkptosiPoso, () => SelectedItem.EkptosiPoso,
            val => CalculateEkptosiByValue((decimal)val, SelectedItem), 2, "C");
        AddNumericField(builder, 36, "Καθαρή αξία", "form-group col-md-3 col-sm-12",
            SelectedItem.Poso, () => SelectedItem.Poso,
            val => OnPosaChanged((decimal)val, SelectedItem, "Poso"), 2, "C");
        AddNumericField(builder, 37, "Φ.Π.Α. %", "form-group col-md-3 col-sm-12",
            SelectedItem.PosostoFpa, () => SelectedItem.PosostoFpa,
            val => OnPosaChanged((decimal)val, SelectedItem, "PosostoFpa"), 2);
        AddNumericField(builder, 38, "Ποσό Φ.Π.Α.", "form-group col-md-3 col-sm-12",
            SelectedItem.PosoFpa, () => SelectedItem.PosoFpa,
            val => OnPosaChanged((decimal)val, SelectedItem, "PosoFpa"), 2, "C");
        AddNumericField(builder, 39, "Συνολική αξία", "form-group col-md-3 col-sm-12",
            SelectedItem.SinolikoPoso, () => SelectedItem.SinolikoPoso,
            val => OnPosaChanged((decimal)val, SelectedItem, "SinolikoPoso"), 2, "C");

        builder.CloseElement();

        builder.OpenElement(40, "div");
        builder.AddAttribute(41, "class", "row");
        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "col-md-12 col-sm-12");
        builder.AddAttribute(44, "align", "right");

        builder.OpenElement(45, "button");
        builder.AddAttribute(46, "title", "Κλείσιμο");
        builder.AddAttribute(47, "class", "btn btn-secondary");
        // Only calls the parent's callback; any edits made so far are already written into
        // SelectedItem.
        builder.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CancelEditEggrafi));
        builder.AddContent(49, "Κλείσιμο");
        builder.CloseElement();

        // The add button exists only for new lines. Existing lines have no separate save, since
        // they are edited in place.
        if (IsNewEggrafi)
        {
            builder.OpenElement(50, "button");
            builder.AddAttribute(51, "title", "Προσθήκη");
            builder.AddAttribute(52, "class", "btn btn-primary");
            builder.AddAttribute(53, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddEggrafiToModel));
            builder.AddContent(54, "Προσθήκη");
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Renders a labelled text box with two-way binding through Value, ValueChanged and
    /// ValueExpression. Its region keeps the inner sequence numbers from clashing with the
    /// caller's.
    /// </summary>
    private void AddTextField(RenderTreeBuilder builder, int sequence, string label, string cssClass,
        string value, Action<string> valueChanged, Expression<Func<string>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", cssClass);
        builder.AddMarkupContent(2, $"<label>{label}</label>");
        builder.OpenComponent<TelerikTextBox>(3);
        builder.AddAttribute(4, "Title", label);
        builder.AddAttribute(5, "Value", value);
        builder.AddAttribute(6, "ValueChanged", EventCallback.Factory.Create<string>(this, valueChanged));
        builder.AddAttribute(7, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders a labelled numeric box inside its own region. It uses OnChange rather than
    /// ValueChanged, so the displayed value updates only when the handler's changes cause a
    /// re-render.
    /// </summary>
    private void AddNumericField<TValue>(RenderTreeBuilder builder, int sequence, string label, string cssClass,
        TValue value, Expression<Func<TValue>> valueExpression, Action<object> onChange, int decimals, string format = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", cssClass);
        builder.AddMarkupContent(2, $"<label>{label}</label>");
        builder.OpenComponent<TelerikNumericTextBox<TValue>>(3);
        builder.AddAttribute(4, "Value", value);
        builder.AddAttribute(5, "ValueExpression", valueExpression);
        builder.AddAttribute(6, "OnChange", EventCallback.Factory.Create<object>(this, onChange));
        builder.AddAttribute(7, "Class", "text-right");
        builder.AddAttribute(8, "Arrows", false);
        builder.AddAttribute(9, "Decimals", decimals);
        // Format is set only when given; the money fields pass "C" (currency), while quantity and
        // percentages keep the default.
        if (format != null)
            builder.AddAttribute(10, "Format", format);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }
}
