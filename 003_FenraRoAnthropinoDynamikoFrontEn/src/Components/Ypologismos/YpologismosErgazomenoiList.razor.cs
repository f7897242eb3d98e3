/*
 * Backs a Blazor component that lists the employee rows of one calculation, with paging and filter
 * handling inherited from BaseList. Every filter property is a view over SubsetRequest: its getter
 * reads a named key through FilterHelper. Some setters write the key and re-run the filter at once
 * through OnFilterChanged. The date-range setters only store the value, so it takes effect with
 * the next request. The parent supplies the calculation Model and the callbacks, and the action
 * menu is rebuilt on each read, showing mass-creation entries according to Model.LogosYpologismou.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

[Layout(typeof(LayoutChooser))]
public partial class YpologismosErgazomenoiList : BaseList<YpologismosProsopikouErgazomenosListDto>
{
    [Parameter]
    public bool ReloadErgazomenous { get; set; }

    /// <summary>
    /// IsYpologismeno accepts a null Model, but Actions reads Model.LogosYpologismou without a null
    /// check, so the menu can only be read once the parent has set this.
    /// </summary>
    [Parameter]
    public YpologismosProsopikouDetailDto Model { get; set; }

    [Parameter]
    public int? ErgazomenosId { get; set; }

    [Parameter]
    public EventCallback OnApofaseisCreated { get; set; }

    [Parameter]
    public EventCallback OnDeleteCompleted { get; set; }

    [Inject]
    public YpologismosHttpService YpologismosHttpService { get; set; }

    [Inject]
    public PairsProsopikoHttpService PairsHttpService { get; set; }

    [Inject]
    public IToaster _toaster { get; set; }

    public int? IdToDelete { get; set; }

    public bool IsMassCreateApofasiKlimakioModalOpen { get; set; }

    public bool IsMassCreateApofasiVathmoModalOpen { get; set; }

    /// <summary>
    /// The lookup lists below have no initializer and stay null until assigned, so any markup bound
    /// to them has to cope with null.
    /// </summary>
    public List<Pair<int, string>> DiaforesKlimakiaVathmoiPairs { get; set; }

    public List<Pair<int, string>> ApofaseisKlimakiaVathmoiPairs { get; set; }

    public List<Pair<int, string>> LogoiApoktisisPairs { get; set; }

    public List<EidosSymvasisBaseDto> EidiSymvasisPairs { get; set; }

    public List<KlimakioDto> Klimakia { get; set; }

    public List<VathmosDto> Vathmoi { get; set; }

    #region filters

    /// <summary>
    /// The setter does not await. InvokeAsync hands OnFilterChanged to the component's dispatcher
    /// and the returned Task is discarded, so the assignment can return before re-filtering
    /// finishes. A null value is passed on as a null filter value through value?.ToString().
    /// </summary>
    public int? DiaforalimakiaVathmoiFilter
    {
        get => FilterHelper.GetFilterSingle<int?>(SubsetRequest, "diaforesKlimakiaVathmoi");
        set => InvokeAsync(async () => await OnFilterChanged(new PropertyFilter("diaforesKlimakiaVathmoi", value?.ToString())));
    }

    public int? ApofaseisKlimakiaVathmoiFilter
    {
        get => FilterHelper.GetFilterSingle<int?>(SubsetRequest, "apofaseisKlimakiaVathmoi");
        set => InvokeAsync(async () => await OnFilterChanged(new PropertyFilter("apofaseisKlimakiaVathmoi", value?.ToString())));
    }

    /// <summary>
    /// The list is packed into a single filter string by EnumerableToPropertyFilterValue, and the
    /// getter unpacks the same key with GetFilterList&lt;int&gt;. The two must stay paired so that
    /// a written list reads back unchanged.
    /// </summary>
    public List<int> EidosSymvasisIdsFilter
    {
        get => FilterHelper.GetFilterList<int>(SubsetRequest, "eidosSymvasis");
        set => InvokeAsync(async () => await OnFilterChanged(
            new PropertyFilter("eidosSymvasis", FilterHelper.EnumerableToPropertyFilterValue(value))));
    }

    /// <summary>
    /// A bool? is stored as its ToString text, "True" or "False", and GetFilterSingle&lt;bool?&gt;
    /// reads it back under the same key.
    /// </summary>
    public bool? MeSfalmaFilter
    {
        get => FilterHelper.GetFilterSingle<bool?>(SubsetRequest, "meSfalma");
        set => InvokeAsync(async () => await OnFilterChanged(new PropertyFilter("meSfalma", value?.ToString())));
    }

    public bool? EksairesiApospasmenonFilter
    {
        get => FilterHelper.GetFilterSingle<bool?>(SubsetRequest, "eksairesiApospasmenon");
        set => InvokeAsync(async () => await OnFilterChanged(new PropertyFilter("eksairesiApospasmenon", value?.ToString())));
    }

    /// <summary>
    /// Unlike the int and bool filters, the date setters only write into SubsetRequest and call no
    /// OnFilterChanged, so a change appears only when the list is next requested. Values are stored
    /// in yyyy-MM-dd form, so any time of day is dropped, and a null passes a null value.
    /// </summary>
    public DateTime? ApoEktimomeniImerominiaLipsisKlimakiou
    {
        get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "RangeApoImerominiaLipsiKlimakiou");
        set => FilterHelper.SetFilter(SubsetRequest, "RangeApoImerominiaLipsiKlimakiou", value?.ToString("yyyy-MM-dd"));
    }

    public DateTime? EosEktimomeniImerominiaLipsisKlimakiou
    {
        get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "RangeEosImerominiaLipsiKlimakiou");
        set => FilterHelper.SetFilter(SubsetRequest, "RangeEosImerominiaLipsiKlimakiou", value?.ToString("yyyy-MM-dd"));
    }

    public DateTime? ApoImerominiaLipsisProtinomenouVathmou
    {
        get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "RangeApoImerominiaLipsiProtinomenouVathmou");
        set => FilterHelper.SetFilter(SubsetRequest, "RangeApoImerominiaLipsiProtinomenouVathmou", value?.ToString("yyyy-MM-dd"));
    }

    public DateTime? EosImerominiaLipsisProtinomenouVathmou
    {
        get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "RangeEosImerominiaLipsiProtinomenouVathmou");
        set => FilterHelper.SetFilter(SubsetRequest, "RangeEosImerominiaLipsiProtinomenouVathmou", value?.ToString("yyyy-MM-dd"));
    }

    /// <summary>
    /// Keys in this group lack the "Range" prefix that the other date keys use. Getter and setter
    /// repeat the same literal, so a renamed key has to change in both places.
    /// </summary>
    public DateTime? ApoPragmatikiImerominiaLipsisKlimakiou
    {
        get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "ApoPragmatikiImerominiaLipsiKlimakiou");
        set => FilterHelper.SetFilter(SubsetRequest, "ApoPragmatikiImerominiaLipsiKlimakiou", value?.ToString("yyyy-MM-dd"));
    }

    public DateTime? EosPragmatikiImerominiaLipsisKlimakiou
    {
        get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "EosPragmatikiImerominiaLipsiKlimakiou");
        set => FilterHelper.SetFilter(SubsetRequest, "EosPragmatikiImerominiaLipsiKlimakiou", value?.ToString("yyyy-MM-dd"));
    }

    public DateTime? ApoPragmatikiImerominiaLipsisVathmou
    {
        get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "ApoPragmatikiImerominiaLipsiVathmou");
        set => FilterHelper.SetFilter(SubsetRequest, "ApoPragmatikiImerominiaLipsiVathmou", value?.ToString("yyyy-MM-dd"));
    }

    public DateTime? EosPragmatikiImerominiaLipsisVathmou
    {
        get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "EosPragmatikiImerominiaLipsiVathmou");
        set => FilterHelper.SetFilter(SubsetRequest, "EosPragmatikiImerominiaLipsiVathmou", value?.ToString("yyyy-MM-dd"));
    }

    public DateTime? ApoImerominiaAnagnorisisProypiresias
    {
        get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "RangeApoImerominiaAnagnorisisProypiresias");
        set => FilterHelper.SetFilter(SubsetRequest, "RangeApoImerominiaAnagnorisisProypiresias", value?.ToString("yyyy-MM-dd"));
    }

    public DateTime? EosImerominiaAnagnorisisProypiresias
    {
        get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "RangeEosImerominiaAnagnorisisProypiresias");
        set => FilterHelper.SetFilter(SubsetRequest, "RangeEosImerominiaAnagnorisisProypiresias", value?.ToString("yyyy-MM-dd"));
    }

    public DateTime? ApoImerominiaApoktisisTitlouSpoudon
    {
        get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "RangeApoImerominiaApoktisisTitlouSpoudon");
        set => FilterHelper.SetFilter(SubsetRequest, "RangeApoImerominiaApoktisisTitlouSpoudon", value?.ToString("yyyy-MM-dd"));
    }

    public DateTime? EosImerominiaApoktisisTitlouSpoudon
    {
        get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "RangeEosImerominiaApoktisisTitlouSpoudon");
        set => FilterHelper.SetFilter(SubsetRequest, "RangeEosImerominiaApoktisisTitlouSpoudon", value?.ToString("yyyy-MM-dd"));
    }

    /// <summary>
    /// This filter re-filters immediately, like the int filters above, rather than waiting for the
    /// next request like the dates.
    /// </summary>
    public int? LogosApoktisisKlimakiouFilter
    {
        get => FilterHelper.GetFilterSingle<int?>(SubsetRequest, "LogosApoktisisKlimakiou");
        set => InvokeAsync(async () => await OnFilterChanged(new PropertyFilter("LogosApoktisisKlimakiou", value?.ToString())));
    }

    /// <summary>
    /// The key here is "LogosApoktisisProteinomenouVathmou", which differs from the property name.
    /// Getter and setter share that exact literal.
    /// </summary>
    public int? LogosApoktisisVathmouFilter
    {
        get => FilterHelper.GetFilterSingle<int?>(SubsetRequest, "LogosApoktisisProteinomenouVathmou");
        set => InvokeAsync(async () => await OnFilterChanged(new PropertyFilter("LogosApoktisisProteinomenouVathmou", value?.ToString())));
    }

    #endregion

    public bool IsYpologismosModalOpen { get; set; }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this reads (Model set and not Cancelled) or (Subset has
    /// rows). With Model null and Subset.TotalLength of 3, it gives true. A Cancelled Model with a
    /// null Subset gives false, because the null-lifted comparison null &gt; 0 is false.
    /// </summary>
    public bool IsYpologismeno
    {
        get => Model != null && Model.Katastasi != KatastasiYpologismou.Cancelled ||
               Subset?.TotalLength > 0;
    }

    public int? SelectedYpologismenosErgazomenosId { get; set; }

    public YpologismosProsopikouListDto SelectedYpologismosProsopikouListDto { get; set; }

    /// <summary>
    /// A new list is built on every read, so visibility always reflects the current
    /// Model.LogosYpologismou, with nothing cached between renders.
    /// </summary>
    private List<ActionMenuItem> Actions
    {
        get
        {
            // Only the first entry has no IsVisible set. The Klimakio mass entry is visible only
            // when LogosYpologismou is Klimakia, and the Vathmo entry only when it is Proakteoi.
            // Both mass handlers are wrapped in InvokeAsync, so they run through the component's
            // dispatcher.
            var actions = new List<ActionMenuItem>()
            {
                new() { Section = "Ενημέρωση Αποφάσεων Εργαζομένων", OnItemClicked = async _ =>  await OnAntistoixisiApofaseonClicked()},
                new() { Section = "Μαζική Δημιουργία Αποφάσεων Κλιμακίου", OnItemClicked =  async _ =>  await InvokeAsync(() => OnMassApofaseisKlimakiouClicked()), IsVisible = Model.LogosYpologismou == LogosYpologismouProsopikou.Klimakia},
                new() { Section = "Μαζική Δημιουργία Αποφάσεων Βαθμού", OnItemClicked = async _ => await InvokeAsync(() => OnMassApofaseisVathmouClicked()), IsVisible = Model.LogosYpologismou == LogosYpologismouProsopikou.Proakteoi},
            };

            return actions;
        }
    }
}
