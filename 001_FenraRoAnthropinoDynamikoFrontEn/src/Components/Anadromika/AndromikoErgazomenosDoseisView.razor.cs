/*
 * Renders the instalment editor for one Model taken from AnadromikaStateService, building the
 * render tree by hand rather than from Razor markup. The type of AnadromikaStateService.Anadromiko
 * decides which tabs the TelerikTabStrip shows: Apodochon, Kratiseon, or both. Each input writes
 * straight back into Model or into one of the four ArithmosDoseon properties. OnInitialized must
 * run before rendering, because it fills Model and the combo-box data that the tabs read. The save
 * button turns the visible fields into a DoseisAnadromikouUpdateRequest, sends it through the
 * state service's HTTP service, and replaces Model with the record that comes back.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika;

[Layout(typeof(LayoutChooser))]
public class AndromikoErgazomenosDoseisView : ComponentBase
{
    /// <summary>
    /// Supplies the filter, the selected record and the HTTP service. Its Anadromiko must be
    /// non-null whenever the visibility properties are read, which includes every render.
    /// </summary>
    [Parameter] public AnadromikaStateService AnadromikaStateService { get; set; }
    [Parameter] public string Class { get; set; }
    [Parameter] public string ButtonText { get; set; } = "Αποθήκευση Δόσεων";
    /// <summary>
    /// Index of the active tab among the tabs actually shown, not among all possible tabs. When the
    /// Apodochon tab is hidden, the Kratiseon tab is at index 0.
    /// </summary>
    public int ActiveTab { get; set; }
    public TyposAnadromikon TyposAnadromikou => AnadromikaStateService.Anadromiko.Typos;
    public TyposAnadromikon SelectedTyposAnadromikou { get; set; }
    /// <summary>
    /// The four ArithmosDoseon values live on the component, not on Model, so they start as null.
    /// Replacing Model after a save does not change them.
    /// </summary>
    public int? ArithmosDoseonArnitikonApodochon { get; set; }
    public int? ArithmosDoseonThetikonApodochon { get; set; }
    public int? ArithmosDoseonArnitikonKratiseon { get; set; }
    public int? ArithmosDoseonThetikonKratiseon { get; set; }
    public AnadromikoErgazomenosListDto Model { get; set; }
    public List<Pair<TroposYpologismouPosostouDosisAnadromikon, string>> TropoiYpologismouPosostouDosisAnadromikon { get; set; }
    /// <summary>
    /// True for three types; ApodoxesKaiKratiseisAdeies and AnadromikaApodoxonKaiKratiseon make
    /// both this and IsDoseisKratisewnVisible true. It also controls which request fields are
    /// nulled on save.
    /// </summary>
    public bool IsDoseisApodoxwnVisible => TyposAnadromikou is 
                                                 TyposAnadromikon.AnadromikaApodochon or 
                                                 TyposAnadromikon.AnadromikaApodoxonKaiKratiseon or 
                                                 TyposAnadromikon.ApodoxesKaiKratiseisAdeies;

    public bool IsDoseisKratisewnVisible =>
        TyposAnadromikou is TyposAnadromikon.AnadromikaKratiseon
            or TyposAnadromikon.AnadromikaApodoxonKaiKratiseon
            or TyposAnadromikon.KratiseisAdeies
            or TyposAnadromikon.ApodoxesKaiKratiseisAdeies;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Outer div carrying the caller's Class, containing the tab strip and then the save-button
        // row.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Class);

        builder.OpenComponent<TelerikTabStrip>(2);
        builder.AddAttribute(3, "ActiveTabIndex", ActiveTab);
        // Keeps ActiveTab in step when the user switches tabs, so a later re-render does not snap
        // back to the earlier index.
        builder.AddAttribute(4, "ActiveTabIndexChanged",
            EventCallback.Factory.Create<int>(this, value => ActiveTab = value));
        // Sequence numbers inside this fragment continue from the outer ones (6 to 11). Each tab's
        // own ChildContent fragment is rendered by that tab, so those methods start again at 0.
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(tabs =>
        {
            if (IsDoseisApodoxwnVisible)
            {
                tabs.OpenComponent<TabStripTab>(6);
                tabs.AddAttribute(7, "Title", "Τρόπος Πληρωμής Αποδοχών");
                tabs.AddAttribute(8, "ChildContent", (RenderFragment)RenderDoseisApodochon);
                tabs.CloseComponent();
            }

            if (IsDoseisKratisewnVisible)
            {
                tabs.OpenComponent<TabStripTab>(9);
                tabs.AddAttribute(10, "Title", "Τρόπος Πληρωμής Κρατήσεων");
                tabs.AddAttribute(11, "ChildContent", (RenderFragment)RenderDoseisKratiseon);
                tabs.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "col-12 d-flex justify-content-center mt-1");
        builder.OpenElement(14, "button");
        builder.AddAttribute(15, "type", "button");
        builder.AddAttribute(16, "class", "btn btn-primary");
        // Binding with this as the receiver means the component re-renders after the async save
        // completes.
        builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveDoseisClicked));
        builder.AddContent(18, ButtonText);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Produces one row: two instalment counts, two amounts in currency format, the
    /// calculation-method combo, then two percentages limited to 0–100. Only the negative amount
    /// gets a minimum of 0.
    /// </summary>
    private void RenderDoseisApodochon(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row px-1");

        AddNumericColumn<int?>(builder, 2, "col-md-3", "Αριθμός Δόσεων Θετικών Αποδοχών",
            ArithmosDoseonThetikonApodochon, value => ArithmosDoseonThetikonApodochon = value,
            () => ArithmosDoseonThetikonApodochon);
        AddNumericColumn<int?>(builder, 3, "col-md-3", "Αριθμός Δόσεων Αρνητικών Αποδοχών",
            ArithmosDoseonArnitikonApodochon, value => ArithmosDoseonArnitikonApodochon = value,
            () => ArithmosDoseonArnitikonApodochon);
        AddNumericColumn<decimal?>(builder, 4, "col-md-3", "Ποσό Δόσης Θετικών Αποδοχών",
            Model.PosoDosisThetikonApodochon, value => Model.PosoDosisThetikonApodochon = value,
            () => Model.PosoDosisThetikonApodochon, format: "C");
        AddNumericColumn<decimal?>(builder, 5, "col-md-3", "Ποσό Δόσης Αρνητικών Αποδοχών",
            Model.PosoDosisArnitikonApodochon, value => Model.PosoDosisArnitikonApodochon = value,
            () => Model.PosoDosisArnitikonApodochon, format: "C", min: 0m);
        AddTroposYpologismouColumn(builder, 6, "Τρόπος Υπολογισμού Ποσοστού Δόσεων Αποδοχών",
            Model.TroposYpologismouPosostouDosisApodochon, value => Model.TroposYpologismouPosostouDosisApodochon = value,
            () => Model.TroposYpologismouPosostouDosisApodochon);
        AddNumericColumn<decimal?>(builder, 7, "col-md-4", "Ποσοστό Δόσης Θετικών Αποδοχών",
            Model.PosostoDosisThetikonApodochon, value => Model.PosostoDosisThetikonApodochon = value,
            () => Model.PosostoDosisThetikonApodochon, min: 0m, max: 100m);
        AddNumericColumn<decimal?>(builder, 8, "col-md-4", "Ποσοστό Δόσης Αρνητικών Αποδοχών",
            Model.PosostoDosisArnitikonApodochon, value => Model.PosostoDosisArnitikonApodochon = value,
            () => Model.PosostoDosisArnitikonApodochon, min: 0m, max: 100m);

        builder.CloseElement();
    }

    /// <summary>
    /// Same layout as RenderDoseisApodochon, bound to the Kratiseon fields. Here both amounts get a
    /// minimum of 0.
    /// </summary>
    private void RenderDoseisKratiseon(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row px-1");

        AddNumericColumn<int?>(builder, 2, "col-md-3", "Αριθμός Δόσεων Θετικών Κρατήσεων",
            ArithmosDoseonThetikonKratiseon, value => ArithmosDoseonThetikonKratiseon = value,
            () => ArithmosDoseonThetikonKratiseon);
        AddNumericColumn<int?>(builder, 3, "col-md-3", "Αριθμός Δόσεων Αρνητικών Κρατήσεων",
            ArithmosDoseonArnitikonKratiseon, value => ArithmosDoseonArnitikonKratiseon = value,
            () => ArithmosDoseonArnitikonKratiseon);
        AddNumericColumn<decimal?>(builder, 4, "col-md-3", "Ποσό Δόσης Θετικών Κρατήσεων",
            Model.PosoDosisThetikonKratiseon, value => Model.PosoDosisThetikonKratiseon = value,
            () => Model.PosoDosisThetikonKratiseon, format: "C", min: 0m);
        AddNumericColumn<decimal?>(builder, 5, "col-md-3", "Ποσό Δόσης Αρνητικών Κρατήσεων",
            Model.PosoDosisArnitikonKratiseon, value => Model.PosoDosisArnitikonKratiseon = value,
            () => Model.PosoDosisArnitikonKratiseon, format: "C", min: 0m);
        AddTroposYpologismouColumn(builder, 6, "Τρόπος Υπολογισμού Ποσοστού Δόσεων Κρατήσεων",
            Model.TroposYpologismouPosostouDosisKratiseon, value => Model.TroposYpologismouPosostouDosisKratiseon = value,
            () => Model.TroposYpologismouPosostouDosisKratiseon);
        AddNumericColumn<decimal?>(builder, 7, "col-md-4", "Ποσοστό Δόσης Θετικών Κρατήσεων",
            Model.PosostoDosisThetikonKratiseon, value => Model.PosostoDosisThetikonKratiseon = value,
            () => Model.PosostoDosisThetikonKratiseon, min: 0m, max: 100m);
        AddNumericColumn<decimal?>(builder, 8, "col-md-4", "Ποσοστό Δόσης Αρνητικών Κρατήσεων",
            Model.PosostoDosisArnitikonKratiseon, value => Model.PosostoDosisArnitikonKratiseon = value,
            () => Model.PosostoDosisArnitikonKratiseon, min: 0m, max: 100m);

        builder.CloseElement();
    }

    /// <summary>
    /// Each call sits in its own region, so the inner sequence numbers 0–10 can repeat across calls
    /// without confusing the diff. The caller's sequence value only has to be unique within the
    /// parent row. For the nullable types used here, default(T) is null, so Min and Max are added
    /// only when passed. For example, an int? count gets neither, while a percentage gets Min 0 and
    /// Max 100.
    /// </summary>
    private void AddNumericColumn<T>(RenderTreeBuilder builder, int sequence, string columnClass, string label,
        T value, Action<T> valueChanged, Expression<Func<T>> valueExpression,
        string format = null, T min = default, T max = default)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", columnClass);
        // The label is inserted as raw markup, so it must not contain unescaped HTML. All callers
        // pass fixed strings.
        builder.AddMarkupContent(2, $"<label class=\"mb-1\">{label}</label>");

        builder.OpenComponent<TelerikNumericTextBox<T>>(3);
        if (format is not null)
            builder.AddAttribute(4, "Format", format);
        builder.AddAttribute(5, "Class", "w-100");
        if (min is not null)
            builder.AddAttribute(6, "Min", min);
        if (max is not null)
            builder.AddAttribute(7, "Max", max);
        builder.AddAttribute(8, "Value", value);
        // Value, ValueChanged and ValueExpression together stand in for what @bind-Value would
        // produce. ValueExpression tells the component which field it is bound to.
        builder.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<T>(this, valueChanged));
        builder.AddAttribute(10, "ValueExpression", valueExpression);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Like AddNumericColumn, this is wrapped in a region and always uses col-md-4. The combo lists
    /// the pairs from TropoiYpologismouPosostouDosisAnadromikon, binds the pair's Key as the value
    /// and shows its Value as the text.
    /// </summary>
    private void AddTroposYpologismouColumn(RenderTreeBuilder builder, int sequence, string label,
        TroposYpologismouPosostouDosisAnadromikon? value,
        Action<TroposYpologismouPosostouDosisAnadromikon?> valueChanged,
        Expression<Func<TroposYpologismouPosostouDosisAnadromikon?>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-md-4");
        builder.AddMarkupContent(2, $"<label class=\"mb-1\">{label}</label>");

        builder.OpenComponent<TelerikComboBox<Pair<TroposYpologismouPosostouDosisAnadromikon, string>, TroposYpologismouPosostouDosisAnadromikon?>>(3);
        builder.AddAttribute(4, "Class", "w-100");
        builder.AddAttribute(5, "Filterable", true);
        builder.AddAttribute(6, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(7, "Data", TropoiYpologismouPosostouDosisAnadromikon);
        builder.AddAttribute(8, "ValueField", "Key");
        builder.AddAttribute(9, "TextField", "Value");
        builder.AddAttribute(10, "Placeholder", "Επιλογή...");
        // With the clear button off, the user cannot reset the choice to null from this control
        // once a value is picked.
        builder.AddAttribute(11, "ClearButton", false);
        builder.AddAttribute(12, "Value", value);
        builder.AddAttribute(13, "ValueChanged", EventCallback.Factory.Create<TroposYpologismouPosostouDosisAnadromikon?>(this, valueChanged));
        builder.AddAttribute(14, "ValueExpression", valueExpression);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseRegion();
    }
    
    /// <summary>
    /// ActiveTab follows the state service's filter type, while tab visibility follows
    /// Anadromiko.Typos. Example: filter AnadromikaKratiseon with an Anadromiko of type
    /// AnadromikaApodoxonKaiKratiseon shows both tabs, so ActiveTab becomes 1. With type
    /// AnadromikaKratiseon only the Kratiseon tab exists, so it becomes 0. Any other filter value
    /// leaves ActiveTab at 0.
    /// </summary>
    protected override void OnInitialized()
    {
        SelectedTyposAnadromikou = AnadromikaStateService.TyposAnadromikouFilter;
        
        switch (SelectedTyposAnadromikou)
        {
            case TyposAnadromikon.AnadromikaApodochon:
                ActiveTab = 0;
                break;
            case TyposAnadromikon.AnadromikaKratiseon:
                ActiveTab = IsDoseisApodoxwnVisible ? 1 : 0;
                break;
        }

        // Must be set before the first render; otherwise the combo in each tab receives null Data.
        TropoiYpologismouPosostouDosisAnadromikon = EnumHelper.GetDescriptionsListEnum<TroposYpologismouPosostouDosisAnadromikon>();

        // Model is the state service's selected record object itself, so edits in the inputs
        // change that object directly. With no selection, a blank DTO is used, and its
        // AnadromikoId of 0 triggers the fallback on save.
        if(AnadromikaStateService.SelectedAnadromikoErgazomenos is not null)
            Model = AnadromikaStateService.SelectedAnadromikoErgazomenos;
        else
            Model = new AnadromikoErgazomenosListDto();
        
        base.OnInitialized();
    }

    /// <summary>
    /// Takes the filter as an int and casts it without checking the range. Unlike OnInitialized, it
    /// also maps KratiseisAdeies to the Kratiseon tab. Values with no case leave ActiveTab as it
    /// was.
    /// </summary>
    public void OnTyposFilterChanged(int selectedTypos)
    {
        SelectedTyposAnadromikou = (TyposAnadromikon)selectedTypos;
        switch (SelectedTyposAnadromikou)
        {
            case TyposAnadromikon.AnadromikaApodochon:
                ActiveTab = 0;
                break;
            case TyposAnadromikon.AnadromikaKratiseon or TyposAnadromikon.KratiseisAdeies:
                ActiveTab = IsDoseisApodoxwnVisible ? 1 : 0;
                break;
        }

        // Re-renders so the new ActiveTab takes effect; this method is not wired to any event
        // inside this component.
        StateHasChanged();
    }

    private async Task OnSaveDoseisClicked()
    {
        var anadromikoId = Model.AnadromikoId;

        // An AnadromikoId of 0 means the record has none of its own, so the id of the state
        // service's current Anadromiko is used instead.
        if (anadromikoId == 0)
        {
            anadromikoId = AnadromikaStateService.Anadromiko.Id;
        }

        // Fields of a hidden section are sent as null rather than their current values. For a type
        // of AnadromikaApodochon, for example, all six Kratiseon-related fields go out as null,
        // whatever Model holds.
        var request = new DoseisAnadromikouUpdateRequest()
        {
            AnadromikoId = anadromikoId,
            ErgazomenosId = Model.ErgazomenosId,
            PosoDosisArnitikonApodochon = IsDoseisApodoxwnVisible ? Model.PosoDosisArnitikonApodochon : null,
            PosoDosisThetikonApodochon = IsDoseisApodoxwnVisible ? Model.PosoDosisThetikonApodochon : null,
            PosostoDosisArnitikonApodochon = IsDoseisApodoxwnVisible ? Model.PosostoDosisArnitikonApodochon : null,
            PosostoDosisThetikonApodochon = IsDoseisApodoxwnVisible ? Model.PosostoDosisThetikonApodochon : null,
            PosoDosisArnitikonKratiseon = IsDoseisKratisewnVisible ? Model.PosoDosisArnitikonKratiseon : null,
            PosoDosisThetikonKratiseon = IsDoseisKratisewnVisible ? Model.PosoDosisThetikonKratiseon : null,
            PosostoDosisArnitikonKratiseon = IsDoseisKratisewnVisible ? Model.PosostoDosisArnitikonKratiseon : null,
            PosostoDosisThetikonKratiseon = IsDoseisKratisewnVisible ? Model.PosostoDosisThetikonKratiseon : null,
            
            ArithmosDoseonArnitikonApodochon = IsDoseisApodoxwnVisible ? ArithmosDoseonArnitikonApodochon : null,
            ArithmosDoseonThetikonApodochon = IsDoseisApodoxwnVisible ? ArithmosDoseonThetikonApodochon : null,
            ArithmosDoseonArnitikonKratiseon = IsDoseisKratisewnVisible ? ArithmosDoseonArnitikonKratiseon : null,
            ArithmosDoseonThetikonKratiseon = IsDoseisKratisewnVisible ? ArithmosDoseonThetikonKratiseon : null,
            
            TroposYpologismouPosostouDosisApodochon = IsDoseisApodoxwnVisible ? Model.TroposYpologismouPosostouDosisApodochon : null,
            TroposYpologismouPosostouDosisKratiseon = IsDoseisKratisewnVisible ? Model.TroposYpologismouPosostouDosisKratiseon : null
        };
        
        // Any exception from the HTTP call is not caught here and leaves Model unchanged.
        var selectedAnadromikoErgazomenos = await AnadromikaStateService.AnadromikaHttpService
            .UpdateAnadromikoErgazomenosDoseis(request);

        // A null response keeps the edited Model as it is. A non-null one replaces it, so the
        // inputs show the values as returned by the service.
        if(selectedAnadromikoErgazomenos is not null)
            Model = selectedAnadromikoErgazomenos;
        
        StateHasChanged();
    }
}
