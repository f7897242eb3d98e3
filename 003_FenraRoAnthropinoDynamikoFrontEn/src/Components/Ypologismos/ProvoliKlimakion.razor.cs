/*
 * A Blazor component that shows one of two views depending on EditKlimakioApofasi: a scrollable
 * KlimakiaTableMeApofaseis when it is null, otherwise an ApofasiKlimakiouDetail for that item.
 * Parameters from the parent flow down into whichever child is rendered. The child callbacks
 * either swap EditKlimakioApofasi, which switches the view on the next render, or notify the
 * parent through OnApofasiCreatedOrDeleted.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

[Layout(typeof(LayoutChooser))]
public class ProvoliKlimakion : ComponentBase
{
    /// <summary>
    /// The view switch. Create, edit and update callbacks set it, and the back callback clears it
    /// to null.
    /// </summary>
    public KlimakioApofasiDto EditKlimakioApofasi;

    [Parameter]
    public YpologismosProsopikouErgazomenosDto YpologismosProsopikouErgazomenos { get; set; }

    [Parameter]
    public bool IsYpologismenaData { get; set; }

    [Parameter]
    public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChanged { get; set; }

    [Parameter]
    public EventCallback OnApofasiCreatedOrDeleted { get; set; }

    [Parameter]
    public List<ErgazomenosEggrafoListDto> Eggrafa
    {
        // The setter stores only a filtered copy in EggrafaApofaseonKlimakiou, so reading this
        // parameter yields null.
        get => null;
        // Keeps documents whose DmsDomainType equals ApofasiKlimakiou.Name. A null input leaves
        // EggrafaApofaseonKlimakiou null.
        set => EggrafaApofaseonKlimakiou = value?.Where(e => e.DmsDomainType == ProsopikoDmsDomainTypes.ApofasiKlimakiou.Name).ToList();
    }

    [Parameter]
    public DateTime ImerominiaYpologismou { get; set; }
    public List<ErgazomenosEggrafoListDto> EggrafaApofaseonKlimakiou { get; set; }
    [Inject] private NavigationManager _navManager { get; set; }

    /// <summary>
    /// This is recomputed on every access. With IsYpologismenaData set, only dates are compared, so
    /// an item valid at 14:00 on the calculation day is still kept. This throws if
    /// YpologismosProsopikouErgazomenos is null.
    /// </summary>
    public List<KlimakioApofasiDto> KlimakiaApofasis => IsYpologismenaData ? 
        YpologismosProsopikouErgazomenos.KlimakiaApofasis.Where(k => k.ImerominiaIschyos.Date <= ImerominiaYpologismou.Date).ToList()
        : YpologismosProsopikouErgazomenos.KlimakiaApofasis;

    public int? IdKlimakioApofasiToDelete { get; set; }
    /// <summary>
    /// This is true only when the current URI contains "/m/". A missing manager or Uri gives false.
    /// </summary>
    public bool IsInMisthodosia =>  _navManager?.Uri?.Contains("/m/") == true;

    [Parameter]
    public bool ShowApofaseisKlimakia { get; set; } = true;

    private async Task OnApofasiKlimakiouCreated(KlimakioApofasiDto klimakioApofasiDto)
    {
        // Opens the detail view for the new item before the parent is told about it.
        EditKlimakioApofasi = klimakioApofasiDto;
        await OnApofasiCreatedOrDeleted.InvokeAsync();
    }
    
    private async Task OnApofasiKlimakiouDeleted(KlimakioApofasiDto klimakioApofasiDto)
    {
        // EditKlimakioApofasi is left unchanged, so the table stays shown.
        await OnApofasiCreatedOrDeleted.InvokeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Each branch uses its own fixed sequence numbers, 0–9 here and 10–18 below, so the
        // diffing matches frames between renders.
        if (EditKlimakioApofasi == null)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "scrollable");
            builder.OpenComponent<KlimakiaTableMeApofaseis>(2);
            builder.AddAttribute(3, "ErgazomenosId", YpologismosProsopikouErgazomenos.ErgazomenosId);
            builder.AddAttribute(4, "EnergiApofasiKlimakiouId", YpologismosProsopikouErgazomenos.KlimakioId);
            builder.AddAttribute(5, "Klimakia", YpologismosProsopikouErgazomenos.Klimakia);
            builder.AddAttribute(6, "KlimakiaApofaseis", KlimakiaApofasis);
            builder.AddAttribute(7, "OnCreateApofasi", EventCallback.Factory.Create<KlimakioApofasiDto>(this, OnApofasiKlimakiouCreated));
            builder.AddAttribute(8, "OnApofasiDeleted", EventCallback.Factory.Create<KlimakioApofasiDto>(this, OnApofasiKlimakiouDeleted));
            builder.AddAttribute(9, "OnEditApofasi", EventCallback.Factory.Create<KlimakioApofasiDto>(this, apofasi => { EditKlimakioApofasi = apofasi; }));
            builder.CloseComponent();
            builder.CloseElement();
            return;
        }

        builder.OpenComponent<ApofasiKlimakiouDetail>(10);
        builder.AddAttribute(11, "EggrafaApofaseonKlimakiou", EggrafaApofaseonKlimakiou);
        builder.AddAttribute(12, "Model", EditKlimakioApofasi);
        builder.AddAttribute(13, "IsInMisthodosia", IsInMisthodosia);
        // Clearing the field returns to the table, because the callback re-renders this component.
        builder.AddAttribute(14, "OnBackClicked", EventCallback.Factory.Create(this, () => { EditKlimakioApofasi = null; }));
        builder.AddAttribute(15, "OnEggrafaErgazomenouChanged", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, OnEggrafaErgazomenouChanged));
        builder.AddAttribute(16, "YpologismosProsopikouErgazomenos", YpologismosProsopikouErgazomenos);
        builder.AddAttribute(17, "OnApofasiCreated", EventCallback.Factory.Create<KlimakioApofasiDto>(this, OnApofasiKlimakiouCreated));
        // Unlike creation, an update swaps the shown model without notifying the parent.
        builder.AddAttribute(18, "OnApofasiUpdated", EventCallback.Factory.Create<KlimakioApofasiDto>(this, model => { EditKlimakioApofasi = model; }));
        builder.CloseComponent();
    }
}
