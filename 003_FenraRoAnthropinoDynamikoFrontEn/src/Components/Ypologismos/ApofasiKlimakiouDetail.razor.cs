/*
 * Blazor code-behind for a component that shows and edits one KlimakioApofasiDto record inside a
 * modal. On initialization it loads the LogosApoktisisKlimakiouVathmou pairs, gets the attached
 * documents, fills the modal toolbar's print menu and builds the EditContext. The documents come
 * from the parent when supplied, and are fetched from the server otherwise. Saving, automatic
 * protocol and document changes each report back to the parent through EventCallbacks. Whenever
 * Model is replaced by a server result, the EditContext is rebuilt around the new object.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using FenraRo.AnthropinoDynamiko.Abstractions.Helpers;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

[Microsoft.AspNetCore.Components.Layout(typeof(FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
public partial class ApofasiKlimakiouDetail
{
    [Microsoft.AspNetCore.Components.Parameter]
    public KlimakioApofasiDto Model { get; set; }

    [Microsoft.AspNetCore.Components.Parameter]
    public bool IsInMisthodosia { get; set; }

    [Microsoft.AspNetCore.Components.Parameter]
    public bool IsFromYpologismoDetail { get; set; }

    [Microsoft.AspNetCore.Components.Parameter]
    public List<ErgazomenosEggrafoListDto> EggrafaApofaseonKlimakiou { get; set; }

    [Microsoft.AspNetCore.Components.Parameter]
    public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChanged { get; set; }

    [Microsoft.AspNetCore.Components.Parameter]
    public EventCallback OnBackClicked { get; set; }

    [Microsoft.AspNetCore.Components.Parameter]
    public EventCallback<KlimakioApofasiDto> OnApofasiCreated { get; set; }

    [Microsoft.AspNetCore.Components.Parameter]
    public EventCallback<KlimakioApofasiDto> OnApofasiUpdated { get; set; }

    [Microsoft.AspNetCore.Components.Parameter]
    public YpologismosProsopikouErgazomenosDto YpologismosProsopikouErgazomenos { get; set; }

    [Microsoft.AspNetCore.Components.Parameter]
    public bool CanMisthodosiaEditApofaseis { get; set; }

    [Microsoft.AspNetCore.Components.Parameter]
    public bool ShowErgazomenosInfo { get; set; }

    [Microsoft.AspNetCore.Components.CascadingParameter]
    public ModalToolbarItems ModalToolbarItems { get; set; }

    [Microsoft.AspNetCore.Components.Inject]
    private IProsopikoAppStateService _appStateSrv { get; set; }

    [Microsoft.AspNetCore.Components.Inject]
    private YpologismosHttpService ypologismosHttpService { get; set; }

    [Microsoft.AspNetCore.Components.Inject]
    private ErgazomenoiEggrafaHttpService ergazomenoiEggrafaHttpService { get; set; }

    [Microsoft.AspNetCore.Components.Inject]
    public PairsProsopikoHttpService PairsHttpService { get; set; }

    public List<Pair<int, string>> LogoiApoktisisPairs { get; set; }


    public bool IsExecuting { get; set; }
    public bool IsAftomatiProtokollisiConfirmationModalOpen { get; set; }

    public List<ErgazomenosEggrafoListDto> EggrafaToShow { get; set; }

    private EditContext _editContext;

    /// <summary>
    /// Inside payroll, editing depends on CanMisthodosiaEditApofaseis; in any other context it is
    /// always allowed.
    /// </summary>
    public bool IsEditEnabled
    {
        get
        {
            if (IsInMisthodosia)
            {
                return CanMisthodosiaEditApofaseis;
            }

            return true;
        }
    }

    protected override async Task OnInitializedAsync()
    {
        LogoiApoktisisPairs =
            await PairsHttpService.GetEnumPairs("LogosApoktisisKlimakiouVathmou");

        // InitEggrafa and InitReports both read Model, so Model must be set before initialization;
        // the EditContext is only created afterwards.
        await InitEggrafa();
        InitReports();
        _editContext = new EditContext(Model);
    }

    private async Task InitEggrafa()
    {
        // A list supplied by the parent is shown as the same reference. Without one, the first 10
        // documents are requested, filtered by employee, the ApofasiKlimakiou domain type and this
        // record's Id.
        if (EggrafaApofaseonKlimakiou is null)
        {
            var req = new SubsetRequest()
            {
                StartIndex = 0,
                Length = 10,
                Sorts = new List<PropertySort>()
                {
                    new PropertySort("Id", true)
                },
                Filters = new List<PropertyFilter>()
                {
                    new PropertyFilter("ErgazomenosId", Model.ErgazomenosId.ToString()),
                    new PropertyFilter("DmsDomainType", ProsopikoDmsDomainTypes.ApofasiKlimakiou.Name),
                    new PropertyFilter("DmsDomainTypeId", Model.Id.ToString())
                }
            };

            Subset<ErgazomenosEggrafoListDto> eggrafa =
                await ergazomenoiEggrafaHttpService.GetEggrafaErgazomenouSubset(req);
            // If the response or its Data is null, EggrafaToShow becomes null rather than an empty
            // list.
            EggrafaToShow = eggrafa?.Data?.ToList();
        }
        else
        {
            EggrafaToShow = EggrafaApofaseonKlimakiou;
        }
    }

    public async Task SaveKlimakioApofasi()
    {
        // Failed validation returns before any server call or callback.
        if (!_editContext.Validate())
            return;

        // An Id of 0 marks a record not yet stored, so it is created; any other Id is updated.
        if (Model.Id != 0)
        {
            Model = await ypologismosHttpService.UpdateKlimakioApofasi(Model);

            await OnApofasiUpdated.InvokeAsync(Model);
        }
        else
        {
            Model = await ypologismosHttpService.CreateKlimakioApofasi(Model);

            // Appends the created record to the calculation's in-memory list, so the parent's
            // collection shows it without a reload. This is skipped when that list or the
            // calculation is null.
            if (YpologismosProsopikouErgazomenos?.KlimakiaApofasis != null)
            {
                YpologismosProsopikouErgazomenos.KlimakiaApofasis.Add(Model);
            }

            await OnApofasiCreated.InvokeAsync(Model);
        }

        // The old EditContext points at the replaced object and would validate stale data. If the
        // service returns null, the previous context is kept.
        if (Model is not null)
            _editContext = new EditContext(Model);
    }

    private void InitReports()
    {
        // Without a ReportItems list from the cascading toolbar, no print menu is built.
        if (ModalToolbarItems.ReportItems is null)
        {
            return;
        }

        // Clearing first keeps the menu from gaining duplicate entries when the component
        // initializes again.
        ModalToolbarItems.ReportItems.Clear();

        var top = new ReportMenuItem
        {
            Section = "ΕΚΤΥΠΩΣΕΙΣ",
            SubSectionList = new()
        };

        top.SubSectionList.Add(
            new()
            {
                Section = "Εκτύπωση Απόφασης ΜΚ",
                Page = $"/ProsopikoViewReports/ApofasiMKAtomikiReport/{Model?.Id}",
                IsPostRequest = false
            });

        ModalToolbarItems.ReportItems.Add(top);
    }

    private async Task EggrafaChanged(List<ErgazomenosEggrafoListDto> eggrafa)
    {
        // Keeps a shallow copy, so later adding or removing items in the caller's list does not
        // change what is shown.
        EggrafaToShow = new List<ErgazomenosEggrafoListDto>(eggrafa);

        // The callback is optional; without a handler only the local list is updated.
        if (!OnEggrafaErgazomenouChanged.HasDelegate)
            return;

        await OnEggrafaErgazomenouChanged.InvokeAsync(eggrafa);
    }


    /// <summary>
    /// Only opens the confirmation; the server call happens in OnAftomatiProtokollisiConfirmed.
    /// </summary>
    private void OnAftomatiProtokollisiClicked()
    {
        IsAftomatiProtokollisiConfirmationModalOpen = true;
    }


    private async Task OnAftomatiProtokollisiConfirmed()
    {
        IsAftomatiProtokollisiConfirmationModalOpen = false;
        // IsExecuting is set around the server call so the view can reflect the running operation.
        IsExecuting = true;

        var apofasi = await ypologismosHttpService.AftomatiProtokollisiKlimakiouApofasis(Model);

        // A null result leaves Model and the EditContext unchanged and does not notify the parent.
        if (apofasi is not null)
        {
            Model = apofasi;
            _editContext = new EditContext(Model);
            await OnApofasiUpdated.InvokeAsync(Model);
        }

        IsExecuting = false;
    }
}
